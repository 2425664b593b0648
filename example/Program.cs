using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void BuildScene()
    {
        GameObject achievementObject = new GameObject("PopupAchievement");
        PopupAchievement achievement = achievementObject.AddComponent<PopupAchievement>();
        achievement.itemRoot = new GameObject("ItemRoot").transform;
        achievement.itemPrefab = new GameObject("AchievementItem");
        achievement.itemPrefab.AddComponent<AchievementItem>();
        achievementObject.SetActive(false);

        GameObject infoObject = new GameObject("PopupInfo");
        PopupInfo info = infoObject.AddComponent<PopupInfo>();
        info.img_header = new GameObject("Header").AddComponent<Image>();
        info.txt_header = new GameObject("Title").AddComponent<Text>();
        info.txt_content = new GameObject("Content").AddComponent<Text>();
        info.txt_btnYes = new GameObject("Yes").AddComponent<Text>();
        infoObject.SetActive(false);
    }

    static void PrintAchievements()
    {
        Transform root = PopupAchievement.Instance.itemRoot;
        for (int i = 0; i < root.childCount; i++)
        {
            AchievementItem item = root.GetChild(i).GetComponent<AchievementItem>();
            Console.WriteLine($"  {item.achievementType} progress={DataManager.achievementProgress[item.achievementType]} state={item.achievementState}");
        }
    }

    public static void Main()
    {
        BuildScene();
        PopupAchievement achievement = PopupAchievement.Instance;
        PopupInfo info = PopupInfo.Instance;

        DataManager.achievementStatus[TypeManager.AchievementType.Achieve_ClearStage] = 1;
        PopupAchievement.UpdateAchievement(TypeManager.AchievementType.Achieve_KillEnemy, 12);
        PopupAchievement.UpdateAchievementTo(TypeManager.AchievementType.Achieve_CollectCoin, 40);
        Console.WriteLine("Saved kill progress: " + PlayerPrefs.GetInt("DATA_ACHIEVEMENT_EACH_PROGRESS0"));
        achievement.Show();
        Console.WriteLine("Achievements:");
        PrintAchievements();

        PopupAchievement.UpdateAchievement(TypeManager.AchievementType.Achieve_CollectCoin, 60);
        Evt.Dispatch("EVT_ACHIEVEMENT_UPDATE");
        Console.WriteLine("After 60 more coins:");
        PrintAchievements();
        achievement.Invoke_OK();
        Console.WriteLine("Achievement popup open: " + achievement.gameObject.activeSelf);

        Evt.Register("EVT_POPUP_INFO_HIDE", () => Console.WriteLine("EVT_POPUP_INFO_HIDE"));
        info.Show("Reward", "You got 100 coins.", "header_reward", 2, () => Console.WriteLine("OK callback ran"));
        Console.WriteLine($"Info: [{info.txt_header.text}] {info.txt_content.text} [{info.txt_btnYes.text}] image={info.img_header.sprite.name} scale={info.img_header.transform.localScale.x}");
        info.Invoke_OK();
        Console.WriteLine("Info popup open: " + info.gameObject.activeSelf);

        achievement.Show();
        Input.Press(KeyCode.Escape, achievement.gameObject);
        Console.WriteLine("Escape, achievement popup open: " + achievement.gameObject.activeSelf);
        info.Show("Notice", "Press OK to continue.", closeByBack: false);
        Input.Press(KeyCode.Escape, info.gameObject);
        Console.WriteLine("Escape, info popup (closeByBack false) open: " + info.gameObject.activeSelf);
    }
}
