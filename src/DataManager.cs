/*
 * Defines the achievement types and loads the tier table from the AchievementData text asset into
 * one list per type. The lists keep the file's row order. DataManager's static constructor reads
 * CsvDataManager, so the CSV is loaded first, and it seeds stored progress and a status of 0 for
 * each type that appears in the CSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TypeManager
{
    public enum AchievementType
    {
        Achieve_KillEnemy,
        Achieve_ClearStage,
        Achieve_CollectCoin,
        Achieve_WatchAdvert,
    }
}

public class AchievementData
{
    public int achievementId;
    public int achievementcount;
}

public class CsvDataManager
{
    /// <summary>
    /// Skip(1) drops the header row, and each row is type,id,count. A trailing \r from CRLF lines
    /// ends up in the count cell, which int.Parse accepts as trailing whitespace. An unknown type
    /// name or a bad number throws, and so does a missing asset, since Load then returns null.
    /// </summary>
    public static Dictionary<TypeManager.AchievementType, List<AchievementData>> achievementDatasByType =
        Resources.Load<TextAsset>("AchievementData").text.Trim().Split('\n').Skip(1)
            .Select(line => line.Split(','))
            .GroupBy(cells => Enum.Parse<TypeManager.AchievementType>(cells[0]))
            .ToDictionary(tiers => tiers.Key, tiers => tiers.Select(cells => new AchievementData
            {
                achievementId = int.Parse(cells[1]),
                achievementcount = int.Parse(cells[2]),
            }).ToList());
}

public class DataManager
{
    public static bool adsFlag = true;
    public static Dictionary<TypeManager.AchievementType, int> achievementProgress = new();
    public static Dictionary<TypeManager.AchievementType, int> achievementStatus = new();

    static DataManager()
    {
        // Types absent from the CSV get no entries, so indexing them later throws.
        foreach (TypeManager.AchievementType type in CsvDataManager.achievementDatasByType.Keys)
        {
            // The key ends in the enum's number, so Achieve_KillEnemy reads
            // "DATA_ACHIEVEMENT_EACH_PROGRESS0". A key that was never set gives 0.
            achievementProgress[type] = PlayerPrefs.GetInt("DATA_ACHIEVEMENT_EACH_PROGRESS" + (int)type);
            achievementStatus[type] = 0;
        }
    }
}
