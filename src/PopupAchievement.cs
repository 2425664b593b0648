/*
 * Builds the achievement popup list from CSV achievement data and keeps each type's progress
 * counter in DataManager, saved to PlayerPrefs. Show rebuilds the list every time it runs. While
 * the popup is enabled it also runs on the EVT_ACHIEVEMENT_UPDATE event, because OnEnable
 * registers it and OnDisable unregisters it. The static helpers change progress and save it under
 * a key built from the type's integer value. GetAchievementStates compares status and progress
 * against the CSV tiers to pick each item's state.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class PopupAchievement : Popup
{
    public Transform itemRoot;
    public GameObject itemPrefab;

    private List<AchievementItem> items = new List<AchievementItem>();


    /// <summary>
    /// Set in Start, so Instance stays null until this popup's Start has run.
    /// </summary>
    private static PopupAchievement _instance;
    public static PopupAchievement Instance
    {
        get { return _instance; }
    }


    private void Start()
    {
        _instance = this;
    }

    private void OnEnable() 
    {
        EvtBase<EvtDelegate>.Register("EVT_ACHIEVEMENT_UPDATE", new EvtDelegate(Show));
    }

    private void OnDisable() 
    {
        EvtBase<EvtDelegate>.Unregister("EVT_ACHIEVEMENT_UPDATE", new EvtDelegate(Show));
    }
    
    public override void Show() 
    {
        base.Show();
        itemRoot.transform.localPosition = Vector3.zero;
        // Children are cleared and the list emptied so that repeated Show calls start from
        // nothing.
        itemRoot.DeleteAllChild();
        items.Clear();

        foreach (TypeManager.AchievementType type in CsvDataManager.achievementDatasByType.Keys)
        {
            // The watch-advert achievement is left out of the list when adsFlag is false.
            if (!DataManager.adsFlag && type == TypeManager.AchievementType.Achieve_WatchAdvert)
            {
                continue;
            }

            GameObject item = Instantiate(itemPrefab, itemRoot);
            item.transform.localScale = Vector3.one;
            AchievementItem i = item.GetComponent<AchievementItem>();
            i.Init(type);
            items.Add(i);
        }


        // 완료된 업적 맨 위로
        foreach (AchievementItem ai in items)
        {
            // State 1 goes to the top and state 2 to the bottom; state 0 items stay between them.
            // Later state-1 items end up above earlier ones.
            if (ai.achievementState == 1) // update achievement
            {
                ai.transform.SetAsFirstSibling();
            }
            else if (ai.achievementState == 2) // complate achievement
            {
                ai.transform.SetAsLastSibling();
            }
        }
    }

    public override void Hide() 
    {
        base.Hide();
    }

    public void Invoke_OK()
    {
        Common.PlayForcedSound("click");
        Hide();
    }

    public static void UpdateAchievement(TypeManager.AchievementType type, int count = 1)
    {
        int achievementProgress = 0;
        if (DataManager.achievementProgress.TryGetValue(type, out achievementProgress))
        {
            // The cap is the count of the type's last CSV entry. If progress is 49 and the cap is
            // 50, adding 5 gives 54, since only the old value is checked. Types missing from
            // achievementProgress are left unchanged.
            int maxAchievementCount = CsvDataManager.achievementDatasByType[type][CsvDataManager.achievementDatasByType[type].Count - 1].achievementcount;

            if (DataManager.achievementProgress[type] >= maxAchievementCount)
            {
                return ;
            }

            DataManager.achievementProgress[type] += count;
            // For a type whose value is 3, the key is "DATA_ACHIEVEMENT_EACH_PROGRESS3".
            PlayerPrefs.SetInt("DATA_ACHIEVEMENT_EACH_PROGRESS" + (int)type, DataManager.achievementProgress[type]);
            PlayerPrefs.Save();
        }
    }

    public static void UpdateAchievementTo(TypeManager.AchievementType type, int curCount)
    {
        // Sets the value directly, with no cap and no check that the type already exists.
        DataManager.achievementProgress[type] = curCount;
        PlayerPrefs.SetInt("DATA_ACHIEVEMENT_EACH_PROGRESS" + (int)type, DataManager.achievementProgress[type]);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 획득중인 업적 조회
    /// </summary>
    /// <param name="type"></param>
    /// <returns> 
    /// 0 = 진행중 
    /// 1 = 완료됨
    /// 2 = 모든 업적을 완료했음
    /// </returns>
    public static int GetAchievementStates(TypeManager.AchievementType type)
    {
        if (CsvDataManager.achievementDatasByType[type].Count == 0)
        {
            Debug.Log($"***achievementDatas not found : achievementType={type}");
            // Returns -1 when the type has no CSV entries.
            return -1;
        }
        
        int achievementStatus = DataManager.achievementStatus[type];
        int achievementProgress = DataManager.achievementProgress[type];
        
        // 모든 업적을 달성했을 경우
        if (achievementStatus >= CsvDataManager.achievementDatasByType[type].Count)
        {
            return 2;
        }

        AchievementData achievement = CsvDataManager.achievementDatasByType[type]
                                                    .Find(o => o.achievementId == achievementStatus);
        
        int requireCount = achievement.achievementcount;

        // If 10 are required, progress 7 returns 0 and progress 10 returns 1.
        if (achievementProgress < requireCount)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
}
