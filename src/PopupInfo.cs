/*
 * Runs one info dialog with header text, an optional header sprite loaded from Resources, body
 * text and a single confirm button. Show stores an optional callFun callback and fills the fields,
 * Invoke_OK hides the popup and then runs that callback once, and every Hide dispatches a hide
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupInfo : Popup {

    public Image img_header;
    public Text txt_header;
    public Text txt_content;
    public Text txt_btnYes;
    /// <summary>
    /// Invoke_OK runs this once and then clears it; Hide alone leaves it set until the next Show
    /// overwrites it.
    /// </summary>
    callFun m_clickYes;

    /// <summary>
    /// This is set only in Start, so Instance stays null until this component's Start has run.
    /// </summary>
    static PopupInfo _instance;
    public static PopupInfo Instance
    {
        get
        {
            return _instance;
        }
    }

    void Start()
    {
        _instance = this;
    }

    public void Show(string headstr, string contentstr, string headimgName = "", float headimgScale = 1, callFun clickYes = null, string yesStr = "确定", bool closeByBack = true)
    {
        m_clickYes = clickYes;

        this.closeByBackFlag = closeByBack;

        Show();
        
        txt_header.text = headstr;
        txt_content.text = contentstr;
        txt_btnYes.text = yesStr;

        if (!string.IsNullOrEmpty(headimgName))
        {
            img_header.gameObject.SetActive(true);
            img_header.sprite = Resources.Load<Sprite>(headimgName);
        }
        else
        {
            img_header.gameObject.SetActive(false);
        }
        // The scale is applied even when the image is hidden, so the next shown image keeps it
        // unless Show passes a new value.
        img_header.transform.localScale = Vector3.one * headimgScale;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
        // Invoke_OK calls Hide before its callback, so listeners get this event before the
        // callback runs.
        Evt.Dispatch("EVT_POPUP_INFO_HIDE");
    }

    public void Invoke_OK()
    {
        Common.PlayForcedSound("click");
        Hide();
        if (m_clickYes != null)
        {
            m_clickYes();
            m_clickYes = null;
        }
    }
}
