/*
 * These tests check the energy meter by driving the real scene. Each test first seeds PlayerPrefs,
 * either through Stored or through a key, and the seeding has to come before Load, because Load
 * starts the scene and runs its first frame. The tests then act through Do commands or Host.Run
 * and read the bar's Text by hierarchy path. The assertions pin the 100 cap, the 120-second
 * refill, offline catch-up, pausing, the rewarded video, the purchase events, and the story-end
 * and unlimited cases where energy is not spent.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class EnergyTests : SceneTest
{
    const string energyText = "Canvas/EnergyBar/EnergyText";
    const string timeText = "Canvas/EnergyBar/EnergyTimeText";

    /// <summary>
    /// Stored fakes a save from secondsAgo seconds back. It writes the count and a local timestamp
    /// in DateTime.ToBinary form, so the game counts that much time as having passed since the last
    /// refill.
    /// </summary>
    static void Stored(int energy, double secondsAgo)
    {
        PlayerPrefs.SetInt(EnergyController.ENERGY_KEY, energy);
        PlayerPrefs.SetString("energy_time", DateTime.Now.AddSeconds(-secondsAgo).ToBinary().ToString());
    }

    [Fact]
    public void FullOnAFreshInstallSpentOnPlayAndOneBackEvery120Seconds()
    {
        Load();
        Assert.Equal("100", Text(energyText));
        // At full energy the countdown text object is absent, not just empty.
        Assert.Null(Find(timeText));

        Do("press GameManager Play", "wait 0.1");
        Assert.Equal("99", Text(energyText));
        // Roughly 119.9 seconds remain after the 0.1 s wait, and that shows as 1:59.
        Assert.Equal("Next Energy in 1:59 min", Text(timeText));
        // The progress bar is 60 units wide at 100, so 99 energy gives 60 × 0.99 = 59.4, checked
        // to three decimals.
        Assert.Equal(60 * 0.99f, Find<RectTransform>("Canvas/EnergyBar/EnergyProgress").sizeDelta.x, 3);

        // After 0.1 + 118.5 = 118.6 s the 120-second mark has not been reached. The next 2 s cross
        // it.
        Host.Run(118.5f, 0.25f);
        Assert.Equal("99", Text(energyText));
        Host.Run(2f, 0.25f);
        Assert.Equal("100", Text(energyText));
        Assert.Null(Find(timeText));
        Assert.Equal(100, PlayerPrefs.GetInt(EnergyController.ENERGY_KEY));
    }

    [Fact]
    public void OfflineTimeGivesOnePer120SecondsAndTheRestComesOffTheCountdown()
    {
        // 370 s is 3 × 120 + 10, so 50 rises to 53. The 10 leftover seconds plus the first frame
        // come off the next countdown: about 109.98 s, shown as 1:49.
        Stored(50, 370);
        Load();
        Assert.Equal("53", Text(energyText));
        Assert.Equal("Next Energy in 1:49 min", Text(timeText));

        // 99 + 3 would be 102, but the count stops at 100 and the countdown goes away.
        Stored(99, 370);
        Load();
        Assert.Equal("100", Text(energyText));
        Assert.Null(Find(timeText));
    }

    [Fact]
    public void TheCountdownStopsInTheBackground()
    {
        Stored(50, 0);
        Load();
        // The 5 s spent paused leave the countdown where it was. Only the 2.5 s after resume bring
        // it down.
        Do("pause", "wait 5");
        Assert.Equal("Next Energy in 1:59 min", Text(timeText));
        Do("resume", "wait 2.5");
        Assert.Equal("Next Energy in 1:56 min", Text(timeText));
    }

    [Fact]
    public void NoEnergyOpensTheEnergyPanelAndPastTheEndingNothingIsSpent()
    {
        Stored(0, 0);
        Load();
        // With no energy, Play does not start a run. It opens the energy panel instead.
        Do("press GameManager Play", "wait 0.2");
        Assert.False(Game.IsPlay());
        Assert.Equal("EnergyPanel", Panels());
        Assert.Equal("0", Text("Canvas/EnergyPanel/EnergyText"));
        Assert.Equal("0", Text(energyText));

        // With the ending flag set and 30 stages completed, Play is allowed at 0 energy and takes
        // nothing.
        PlayerPrefs.SetInt(Story1EndController.keyStory1End, 1);
        Load(30);
        Do("press GameManager Play");
        Assert.True(Game.IsPlay());
        Assert.Equal("0", Text(energyText));
    }

    [Fact]
    public void UnlimitedShowsInfinityAndIsNeverSpent()
    {
        PlayerPrefs.SetInt(EnergyController.UNLIMITED_ENERGY_KEY, 1);
        Load();
        Do("press GameManager Play");
        Assert.Equal("∞", Text(energyText));
        Assert.Null(Find(timeText));
        Assert.True(Game.IsPlay());
    }

    [Fact]
    public void RewardedVideoGivesTenAndClosesThePanel()
    {
        Stored(80, 0);
        Load();
        Do("press Canvas ShowEnergyPanel", "wait 0.2", "press Canvas/EnergyPanel OnClickVideoEnergyButton", "wait 0.2");
        Assert.Equal("HomePanel", Panels());
        // The reward arrives through a spawned animation. The count climbs from 80 to 86 about a
        // second in, reaches 90 by 1.5 s, and then the clone is gone.
        Assert.NotNull(Find("Canvas/EnergyBar/EnergyVideoAnim(Clone)"));
        Assert.Equal("80", Text(energyText));
        Do("wait 1");
        Assert.Equal("86", Text(energyText));
        Do("wait 0.5");
        Assert.Equal("90", Text(energyText));
        Assert.Null(Find("Canvas/EnergyBar/EnergyVideoAnim(Clone)"));
    }

    [Theory]
    [InlineData(true, ShowResult.Skipped)]
    [InlineData(true, ShowResult.Failed)]
    [InlineData(false, ShowResult.Finished)]
    public void AnAdSkippedFailedOrNotReadyGivesNothing(bool ready, ShowResult result)
    {
        // The three cases are: an ad that is ready but skipped, one that is ready but failed, and
        // one that is not ready even though it would finish.
        Advertisement.testReady = ready;
        Advertisement.testResult = result;
        Stored(80, 0);
        Load();
        // The 2 s wait is longer than the whole successful reward animation, so any grant would
        // already show.
        Do("press Canvas ShowEnergyPanel", "wait 0.2", "press Canvas/EnergyPanel OnClickVideoEnergyButton", "wait 2");
        Assert.Equal("EnergyPanel", Panels());
        Assert.Equal("80", Text(energyText));

        Do("press Canvas/EnergyPanel OnClickHomeButton", "wait 0.2");
        Assert.Equal("HomePanel", Panels());
    }

    [Fact]
    public void PurchaseEventsGiveFullOrUnlimitedWhileThePanelIsOpen()
    {
        Stored(30, 0);
        Load();
        // Fired while the energy panel is closed, the event changes nothing.
        EventManager.TriggerEvent("checkFullEnergy");
        Do("wait 2");
        Assert.Equal("30", Text(energyText));

        Do("press Canvas ShowEnergyPanel", "wait 0.2");
        // With the panel open, the same event fills to 100 and returns to the home panel.
        EventManager.TriggerEvent("checkFullEnergy");
        Do("wait 2");
        Assert.Equal("100", Text(energyText));
        Assert.Equal("HomePanel", Panels());

        Do("press Canvas ShowEnergyPanel", "wait 0.2");
        // The unlimited event also persists its flag as 1.
        EventManager.TriggerEvent("checkUnlimitedEnergy");
        Do("wait 2");
        Assert.Equal("∞", Text(energyText));
        Assert.Equal(1, PlayerPrefs.GetInt(EnergyController.UNLIMITED_ENERGY_KEY));
    }
}
