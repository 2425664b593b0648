/*
 * Base popup that shows and hides by activating its GameObject. Each Update it calls the virtual
 * Hide on Escape unless closeByBackFlag is false, so a subclass's Hide override also runs for
 * Escape.
 */
using UnityEngine;

public class Popup : MonoBehaviour
{
    public bool closeByBackFlag = true;

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    protected void Update()
    {
        if (closeByBackFlag && Input.GetKeyDown(KeyCode.Escape))
        {
            Hide();
        }
    }
}
