using System.Collections.Generic;
using UnityEngine;

public class DataManager
{
    public static bool adsFlag = true;
    public static Dictionary<TypeManager.AchievementType, int> achievementProgress = new Dictionary<TypeManager.AchievementType, int>();
    public static Dictionary<TypeManager.AchievementType, int> achievementStatus = new Dictionary<TypeManager.AchievementType, int>();

    static DataManager()
    {
        foreach (TypeManager.AchievementType type in CsvDataManager.achievementDatasByType.Keys)
        {
            achievementProgress[type] = PlayerPrefs.GetInt("DATA_ACHIEVEMENT_EACH_PROGRESS" + (int)type);
            achievementStatus[type] = 0;
        }
    }
}
