/*
 * xUnit tests of the achievement list's order, the popups' close paths, progress storage and the
 * info popup. The constructor rebuilds the scene for each test. DataManager's dictionaries,
 * PlayerPrefs, the Evt registry and the CSV tiers are static, though, so their values carry
 * between tests, and tests that depend on them reset or restore them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static DataManager;
using static PopupAchievement;
using static TypeManager.AchievementType;

public class GameTests
{
    public GameTests() => Program.BuildScene();

    /// <summary>
    /// Encodes the listed order as enum numbers (KillEnemy 0, ClearStage 1, CollectCoin 2,
    /// WatchAdvert 3), so "0321" means KillEnemy, WatchAdvert, CollectCoin, ClearStage.
    /// </summary>
    string Listed() => string.Concat(Enumerable.Range(0, Instance.itemRoot.childCount)
        .Select(i => (int)Instance.itemRoot.GetChild(i).gameObject.GetComponent<AchievementItem>().achievementType));

    [Fact]
    public void ListOrderAndRefresh()
    {
        // The reset is needed because other tests may already have changed progress and status.
        foreach (var type in achievementStatus.Keys)
        {
            UpdateAchievementTo(type, 0);
            achievementStatus[type] = 0;
        }
        UpdateAchievementTo(Achieve_KillEnemy, 10);
        achievementStatus[Achieve_ClearStage] = 1;
        Instance.Show();
        Assert.Equal("0321", Listed());
        UpdateAchievementTo(Achieve_CollectCoin, 100);
        Evt.Dispatch("EVT_ACHIEVEMENT_UPDATE");
        // Once CollectCoin reaches 100 and the update event fires, CollectCoin is expected to move
        // to the front.
        Assert.Equal("2031", Listed());
        Instance.Hide();
        adsFlag = false;
        Evt.Dispatch("EVT_ACHIEVEMENT_UPDATE");
        // A dispatch while the popup is hidden is expected to leave the listed order unchanged.
        Assert.Equal("2031", Listed());
        Instance.Show();
        // After adsFlag is cleared and the popup is shown again, WatchAdvert (3) is expected to be
        // gone from the list.
        Assert.Equal("201", Listed());
    }

    [Fact]
    public void OkAndEscapeClose()
    {
        // Console output is captured because the stub's PlayClipAtPoint prints, so OK is expected
        // to play only the click sound.
        var output = new System.IO.StringWriter();
        Console.SetOut(output);
        Instance.Show();
        Instance.Invoke_OK();
        Assert.Equal("(sound) click", output.ToString().Trim());
        Assert.False(Instance.gameObject.activeSelf);
        Instance.Show();
        Input.Press(KeyCode.Escape, Instance.gameObject);
        Assert.False(Instance.gameObject.activeSelf);
        // With closeByBack false, Escape is expected to leave the info popup open.
        PopupInfo.Instance.Show("A", "B", closeByBack: false);
        Input.Press(KeyCode.Escape, PopupInfo.Instance.gameObject);
        Assert.True(PopupInfo.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void ProgressAndStates()
    {
        UpdateAchievementTo(Achieve_KillEnemy, 48);
        Assert.Equal(48, PlayerPrefs.GetInt("DATA_ACHIEVEMENT_EACH_PROGRESS0"));
        achievementStatus[Achieve_KillEnemy] = 1;
        // A status of 1 is expected to give state 0.
        Assert.Equal(0, GetAchievementStates(Achieve_KillEnemy));
        UpdateAchievement(Achieve_KillEnemy, 3);
        UpdateAchievement(Achieve_KillEnemy);
        // The call without an amount is expected to add 1, so 48 + 3 + 1 = 51.
        Assert.Equal(51, PlayerPrefs.GetInt("DATA_ACHIEVEMENT_EACH_PROGRESS0"));
        achievementProgress.Remove(Achieve_WatchAdvert);
        UpdateAchievement(Achieve_WatchAdvert);
        // Updating a type with no progress entry is expected not to add one.
        Assert.False(achievementProgress.ContainsKey(Achieve_WatchAdvert));
        var tiers = CsvDataManager.achievementDatasByType;
        var killTiers = tiers[Achieve_KillEnemy];
        tiers[Achieve_KillEnemy] = new();
        // An empty tier list is expected to give state -1, and the original list is put back
        // afterwards for the other tests.
        Assert.Equal(-1, GetAchievementStates(Achieve_KillEnemy));
        tiers[Achieve_KillEnemy] = killTiers;
    }

    [Fact]
    public void InfoShowAndOk()
    {
        PopupInfo info = PopupInfo.Instance;
        string calls = "";
        Evt.Register("EVT_POPUP_INFO_HIDE", () => calls += "hide ");
        info.Show("A", "B", "header_reward", 2, () => calls += "yes ");
        // Without a label argument, the button is expected to show its default text, and the
        // header sprite is loaded by name.
        Assert.Equal("A B 确定 header_reward", $"{info.txt_header.text} {info.txt_content.text} {info.txt_btnYes.text} {info.img_header.sprite.name}");
        Assert.Equal(Vector3.one * 2, info.img_header.transform.localScale);
        info.Invoke_OK();
        info.Invoke_OK();
        // The first OK raises the hide event and then the callback, but the second raises only the
        // hide event, so the callback is expected to run once.
        Assert.Equal("hide yes hide ", calls);
        info.Show("A", "B");
        // Showing without a sprite name is expected to deactivate the header image.
        Assert.False(info.img_header.gameObject.activeSelf);
    }
}
