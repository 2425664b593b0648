/*
 * Builds a minimal scene and drives the popups through a short scripted session. The achievement
 * popup gets an item root and an item prefab, and the info popup gets its header image and three
 * texts; both start inactive. Main sets achievement progress and status, opens the achievement
 * list, raises progress and dispatches the update event, and closes with OK, printing the list
 * after each step. It then fills and confirms the info popup and closes a reopened achievement
 * popup with Escape.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static PopupAchievement;
using static TypeManager.AchievementType;

public static class Program
{
    /// <summary>
    /// Each call makes a new GameObject, so every component made here sits on its own object rather
    /// than sharing one.
    /// </summary>
    static T Create<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    public static void BuildScene()
    {
        PopupAchievement achievement = Create<PopupAchievement>();
        achievement.itemRoot = new GameObject().transform;
        achievement.itemPrefab = Create<AchievementItem>().gameObject;
        // The popup is hidden only after its fields are wired, and it stays hidden until Show
        // activates it.
        achievement.gameObject.SetActive(false);

        PopupInfo info = Create<PopupInfo>();
        info.img_header = Create<Image>();
        info.txt_header = Create<Text>();
        info.txt_content = Create<Text>();
        info.txt_btnYes = Create<Text>();
        info.gameObject.SetActive(false);
    }

    static void PrintAchievements()
    {
        Console.WriteLine("Achievements open: " + Instance.gameObject.activeSelf);
        // The active check sits in the loop condition, so a hidden popup prints only its "open"
        // line even when itemRoot still has children.
        for (int i = 0; Instance.gameObject.activeSelf && i < Instance.itemRoot.childCount; i++)
        {
            AchievementItem item = Instance.itemRoot.GetChild(i).gameObject.GetComponent<AchievementItem>();
            // The progress indexer throws KeyNotFoundException for a type that DataManager's
            // static constructor did not seed, which is any type missing from the CSV.
            Console.WriteLine($"  {item.achievementType} {DataManager.achievementProgress[item.achievementType]} state {item.achievementState}");
        }
    }

    public static void Main()
    {
        BuildScene();
        PopupInfo info = PopupInfo.Instance;
        DataManager.achievementStatus[Achieve_ClearStage] = 1;
        UpdateAchievement(Achieve_KillEnemy, 12);
        Instance.Show();
        PrintAchievements();
        UpdateAchievementTo(Achieve_CollectCoin, 100);
        Evt.Dispatch("EVT_ACHIEVEMENT_UPDATE");
        PrintAchievements();
        // The print after OK lists items only if the popup is still active.
        Instance.Invoke_OK();
        PrintAchievements();

        info.Show("Reward", "100 coins", "header_reward", 2, () => Console.WriteLine("OK callback"));
        Console.WriteLine($"{info.txt_header.text}: {info.txt_content.text} [{info.txt_btnYes.text}] {info.img_header.sprite.name} x{info.img_header.transform.localScale.x}");
        info.Invoke_OK();

        Instance.Show();
        // Press runs Update on the popup object's components while it is active, so Popup.Update
        // sees Escape and calls Hide unless closeByBackFlag is false.
        Input.Press(KeyCode.Escape, Instance.gameObject);
        Console.Write("Escape: ");
        PrintAchievements();
    }
}
