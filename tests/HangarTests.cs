/*
 * Tests the hangar's weapon slots, the quality menu, the rank labels and the rewarded-video
 * unlock. It uses the helpers here and Play.Run commands and reads saved values back from
 * PlayerPrefs. Play.Scene clears PlayerPrefs, but a plain "scene hangar" command keeps them, so
 * the reloads here check what was saved.
 */
using UnityEngine;
using Xunit;

public class HangarTests
{
    static bool Active(string path) => Host.Find(path).activeSelf;
    static Color SlotColour(string slot) => Play.Get<UIWidget>(slot).color;

    /// <summary>
    /// Moves an icon by the world-space offset between it and the target in one OnDrag press and
    /// waits a frame. Unless release is false, it then sends OnPress false as the drop and waits
    /// again. With release false, the icon is left hovering over the target so the slot colour can
    /// be read.
    /// </summary>
    static void Drag(string icon, string to, bool release = true)
    {
        Vector3 delta = Host.Find(to).transform.position - Host.Find(icon).transform.position;
        Play.Run("press " + icon + " OnDrag " + delta.x + "," + delta.y);
        Play.Run("wait 0.02");
        if (release) Play.Run("press " + icon + " OnPress false");
        Play.Run("wait 0.02");
    }

    [Fact]
    public void DroppedWeaponIsSavedInItsSlotAndShownInTheLoadout()
    {
        Play.Scene("hangar");
        Assert.Equal(2, PlayerPrefs.GetInt("OpenedWeaponSlot"));
        Drag("DragAT", "Slot1", release: false);
        Assert.Equal(Color.green, SlotColour("Slot1"));
        Assert.True(Active("Slot1/Weapons/AT"));
        // A further 300 down moves the icon off the slot, which must hide the preview and must not
        // have saved anything yet.
        Play.Run("press DragAT OnDrag 0,-300");
        Play.Run("wait 0.02");
        Assert.False(Active("Slot1/Weapons/AT"));
        Assert.Equal("", PlayerPrefs.GetString("WEP2"));
        // The slots save one key above their own number: Slot1 to WEP2, Slot2 to WEP3, Slot3 to
        // WEP4.
        Drag("DragAT", "Slot1");
        Assert.Equal("AT", PlayerPrefs.GetString("WEP2"));
        Assert.True(Active("Slot1/Weapons/AT"));
        Assert.True(Active("WeaponH/Pylon2/AT"));
        Assert.Equal(new Vector3(0, -300, 0), Host.Find("DragAT").transform.position);
    }

    [Fact]
    public void LockedAndAirOnlySlotsRefuseWhatTheyCannotCarry()
    {
        Play.Scene("hangar");
        Assert.True(Play.Get<Podves>("Slot3").locked);
        Assert.True(Active("Buy3"));
        // Slot2 turns red for AT and its drop leaves WEP3 empty, yet it takes AA. Slot3 starts
        // locked and refuses NAR.
        Drag("DragAT", "Slot2", release: false);
        Assert.Equal(Color.red, SlotColour("Slot2"));
        Play.Run("press DragAT OnPress false");
        Play.Run("wait 0.02");
        Assert.Equal("", PlayerPrefs.GetString("WEP3"));
        Drag("DragAA", "Slot2");
        Assert.Equal("AA", PlayerPrefs.GetString("WEP3"));
        Drag("DragNAR", "Slot3", release: false);
        Assert.Equal(Color.red, SlotColour("Slot3"));
        Play.Run("press DragNAR OnPress false");
        Play.Run("wait 0.02");
        Assert.Equal("", PlayerPrefs.GetString("WEP4"));
        // Pressing a locked slot opens BuyWindow. Pressing an unlocked one shows the details of
        // the weapon it holds and hides the other weapons' details.
        Play.Run("press Slot3 ButtonPress");
        Assert.True(Active("BuyWindow"));
        Play.Run("press Slot2 ButtonPress");
        Assert.True(Active("WeaponDetails/AA"));
        Assert.False(Active("WeaponDetails/AT"));
        // OpenedWeaponSlot is set to 3 before ReLock, after which Slot3 must be unlocked and Buy3
        // hidden.
        PlayerPrefs.SetInt("OpenedWeaponSlot", 3);
        Play.Run("press Slot3 ReLock");
        Assert.False(Play.Get<Podves>("Slot3").locked);
        Assert.False(Active("Buy3"));
    }

    [Fact]
    public void QualityChoiceIsSavedAppliedAndKept()
    {
        Play.Scene("hangar");
        // Cleared prefs give quality level 2 with the popup on ВЫСОК. Choosing НИЗК must save 0
        // under Quality, apply it at once and show it again after a prefs-keeping reload.
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal("ВЫСОК", Play.Get<UIPopupList>("Quality").value);
        Play.Run("set Quality UIPopupList.value НИЗК");
        Play.Run("press Quality OnChange");
        Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Play.Run("scene hangar");
        Assert.Equal("НИЗК", Play.Get<UIPopupList>("Quality").value);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void RankRatingAndSkillLabelsFollowTheSavedValues()
    {
        Play.Scene("hangar");
        Assert.Equal("0", Play.Get<UILabel>("Rating").text);
        Assert.Equal("1", Play.Get<UILabel>("Skill").text);
        PlayerPrefs.SetInt("Rating", 5000);
        // The labels change only when ReCalc or OnEnable is pressed after the prefs are set. A
        // Rating of 5000 leaves Rank empty, 20000 gives КАПИТАН, and Skill goes from 1 to 3 once
        // Speed is 2.
        Play.Run("press Rank ReCalc");
        Assert.Equal("", Play.Get<UILabel>("Rank").text);
        PlayerPrefs.SetInt("Rating", 20000);
        PlayerPrefs.SetInt("Speed", 2);
        Play.Run("press Rank ReCalc");
        Play.Run("press Rating ReCalc");
        Play.Run("press Skill OnEnable");
        Assert.Equal("КАПИТАН", Play.Get<UILabel>("Rank").text);
        Assert.Equal("20000", Play.Get<UILabel>("Rating").text);
        Assert.Equal("3", Play.Get<UILabel>("Skill").text);
    }

    [Fact]
    public void RewardedVideoUnblocksTheMissionAndAFailedLoadShowsFailure()
    {
        Play.Scene("hangar");
        Play.Run("press Reward ShowCondition Mission2");
        Assert.True(Active("Reward/Condition"));
        Play.Run("press Reward showRewardedVideo");
        Assert.False(Active("Reward/Condition"));
        Assert.True(Active("Reward/WaitForVideo"));
        // A failed load must show FailVideo and leave Mission2 locked. A load followed by a
        // finished video shows VideoOK and unlocks Mission2, and the unlock survives a
        // prefs-keeping reload.
        Play.Run("press Reward onRewardedVideoFailedToLoad");
        Assert.True(Active("Reward/FailVideo"));
        Assert.True(Active("Mission2/Mission2Lock"));
        Play.Run("press Reward ShowCondition Mission2");
        Play.Run("press Reward showRewardedVideo");
        Play.Run("press Reward onRewardedVideoLoaded");
        Play.Run("press Reward onRewardedVideoFinished 1 reward");
        Assert.True(Active("Reward/VideoOK"));
        Assert.False(Active("Mission2/Mission2Lock"));
        Play.Run("scene hangar");
        Assert.False(Active("Mission2/Mission2Lock"));
    }

    [Fact]
    public void FailedLoadAfterARewardChangesNothing()
    {
        Play.Scene("hangar");
        // After a full reward, a new ShowCondition followed by a failed load, with no
        // showRewardedVideo press in between, must leave the condition shown and FailVideo hidden.
        foreach (string step in new[] { "ShowCondition Mission2", "showRewardedVideo", "onRewardedVideoLoaded", "onRewardedVideoFinished 1 reward", "ShowCondition Mission2", "onRewardedVideoFailedToLoad" })
            Play.Run("press Reward " + step);
        Assert.False(Active("Reward/FailVideo"));
        Assert.True(Active("Reward/Condition"));
    }
}
