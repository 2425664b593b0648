using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AchievementData
{
    public TypeManager.AchievementType achievementType;
    public int achievementId;
    public int achievementcount;
}

public class CsvDataManager
{
    public static Dictionary<TypeManager.AchievementType, List<AchievementData>> achievementDatasByType = LoadAchievementDatas();

    static Dictionary<TypeManager.AchievementType, List<AchievementData>> LoadAchievementDatas()
    {
        var datasByType = new Dictionary<TypeManager.AchievementType, List<AchievementData>>();
        string csv = Resources.Load<TextAsset>("AchievementData").text;
        foreach (string line in csv.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Skip(1))
        {
            string[] cells = line.Split(',');
            AchievementData data = new AchievementData
            {
                achievementType = Enum.Parse<TypeManager.AchievementType>(cells[0]),
                achievementId = int.Parse(cells[1]),
                achievementcount = int.Parse(cells[2]),
            };
            if (!datasByType.ContainsKey(data.achievementType))
            {
                datasByType[data.achievementType] = new List<AchievementData>();
            }
            datasByType[data.achievementType].Add(data);
        }
        return datasByType;
    }
}
