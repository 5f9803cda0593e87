/*
 * These tests cover panel switching and the screens around a finished stage. Panels change after a
 * short animation, and CloseCurrentOpenLastPanel goes back through the panels opened before. Other
 * tests check the star thresholds by score, when the rate prompt and achievement panels appear,
 * the buttons on the completion and congratulations panels, the unlock rules of level select, and
 * switching language. ActiveStars reads which star objects GameObject.Find can currently see.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : SceneTest
{
    const string complete = "Canvas/LevelCompletedPanel";

    /// <summary>
    /// GameObject.Find skips inactive objects, so the result lists only the shown stars, in order
    /// and joined by spaces. It is the empty string when no star is shown.
    /// </summary>
    static string ActiveStars()
    {
        return string.Join(" ", new[] { "star1", "star2", "star3" }.Where(s => Find(complete + "/" + s) != null));
    }

    [Fact]
    public void PanelsCloseWithTheirAnimationAndGoBackThroughTheStack()
    {
        Load();
        // After 0.05 s the switch is still running and Home is shown. By 0.15 s Settings has
        // replaced it.
        Do("press Canvas ShowSettingsPanel", "wait 0.05");
        Assert.Equal("HomePanel", Panels());
        Do("wait 0.1");
        Assert.Equal("SettingsPanel", Panels());

        Do("press Canvas ShowAchievementPanel true", "wait 0.2", "press Canvas ShowSettingsPanel", "wait 0.2");
        Assert.Equal("SettingsPanel", Panels());
        // One step back from Settings lands on Home. A further step has nothing to return to, and
        // Do's output reports InvalidOperationException.
        Do("press Canvas CloseCurrentOpenLastPanel true", "wait 0.2");
        Assert.Equal("HomePanel", Panels());
        Assert.Contains("InvalidOperationException", Do("press Canvas CloseCurrentOpenLastPanel true"));

        // The tip panel opens at once, alongside Home. Closing the current panel then removes Home
        // and leaves the tip.
        Do("press Canvas ShowTipPanel");
        Assert.Equal("HomePanel TipPanel", Panels());
        Do("press Canvas CloseCurrentPanel", "wait 0.2");
        Assert.Equal("TipPanel", Panels());
    }

    [Fact]
    public void LevelCompletedShowsStarsByScore()
    {
        Load();
        Do("press GameManager Play");
        int level = 1;
        // The star thresholds are: 0 gives no star, 1 to 169 give one, 170 gives two, and 190
        // gives three. Each score is the first on a new level, so the best always equals the score
        // and the title's level number goes up by one each round.
        foreach (var (score, stars) in new[] { (0, ""), (1, "star1"), (169, "star1"), (170, "star1 star2"), (190, "star1 star2 star3") })
        {
            Do("press GameManager CompleteLevel " + score, "wait 0.2");
            Assert.Equal(stars, ActiveStars());
            Assert.Equal("LEVEL " + level++ + " COMPLETED", Text(complete + "/titleText"));
            Assert.Equal(score.ToString(), Text(complete + "/scoreText"));
            Assert.Equal(score.ToString(), Text(complete + "/bestScoreText"));
            Do("press " + complete + " OnClickContinueButton", "wait 0.2");
        }
    }

    [Fact]
    public void RatePromptComesAt8And29AfterAchievementsThenNoMore()
    {
        Load(7);
        // Load(7) makes this stage 8. Finishing it hides Continue at first, and about a second
        // later the rate alert opens.
        Do("press GameManager Play", "press GameManager CompleteLevel 100", "wait 0.2");
        Assert.Null(Find(complete + "/continueButton"));
        Do("wait 1");
        Assert.Equal("AlertMessagePanel", Panels());
        Assert.NotNull(Find("Canvas/AlertMessagePanel/RateUsMsg"));
        // Finishing stage 9 right after shows Continue as usual.
        Do("press " + complete + " OnClickContinueButton", "press GameManager CompleteLevel 100", "wait 0.2");
        Assert.NotNull(Find(complete + "/continueButton"));

        // Stage 20's own achievement comes first.
        Load(19);
        // Three calls are made before playing, and the panel that shows after completion is the
        // achievement panel rather than the rate alert.
        for (int i = 0; i < 3; i++) CAchievementManager.IsCompleteNewAchievement();
        Do("press GameManager Play", "press GameManager CompleteLevel 100", "wait 1.2");
        Assert.Equal("CAchievementPanel", Panels());

        Load(28);
        for (int i = 0; i < 3; i++) CAchievementManager.IsCompleteNewAchievement();
        Do("press GameManager Play", "press GameManager CompleteLevel 100", "wait 1.2");
        Assert.Equal("AlertMessagePanel", Panels());
        // At stage 29 the rate alert appears again. Closing it and finishing stage 30 brings the
        // achievement panel. Closing that and finishing stage 31 leaves only the completion panel,
        // with no prompt.
        foreach (string next in new[] { "CAchievementPanel", "LevelCompletedPanel" })
        {
            Do("press Canvas CloseCurrentOpenLastPanel true", "wait 0.2");
            Assert.NotNull(Find(complete + "/continueButton"));
            Do("press " + complete + " OnClickContinueButton", "wait 0.2", "press GameManager CompleteLevel 100", "wait 1.2");
            Assert.Equal(next, Panels());
        }
    }

    [Fact]
    public void AchievementPanelOpensOnceForStage10()
    {
        // At stage 10 the home button is still hidden at 0.5 s. The achievement panel is open by
        // 1.2 s, and afterwards nothing new is reported as pending.
        Load(9);
        Do("press GameManager Play", "press GameManager CompleteLevel 100", "wait 0.5");
        Assert.Null(Find(complete + "/homeButton"));
        Do("wait 0.7");
        Assert.Equal("CAchievementPanel", Panels());
        Assert.False(CAchievementManager.IsCompleteNewAchievement());
    }

    [Fact]
    public void LevelCompletedButtonsRateShareReplayAndHome()
    {
        Load(7);
        Do("press GameManager Play", "press GameManager CompleteLevel 150", "wait 0.2");
        // The rate button opens a market URL and records that the player was asked, setting the
        // key to 1.
        Assert.Contains("[OpenURL] market://", Do("press " + complete + " OnClickRateButton"));
        Assert.Equal(1, PlayerPrefs.GetInt(LevelCompleteController.keyAskRate));

        Load(6);
        Do("press GameManager Play", "press GameManager CompleteLevel 150", "wait 0.2");
        Assert.NotNull(Find(complete + "/continueButton"));
        // At stage 7 no prompt blocks Continue. Sharing prints URL-encoded text and an analytics
        // line, both for level 7.
        string shared = Do("press " + complete + " OnClickShareButton");
        Assert.Contains("I%20completed%20level%207%20", shared);
        Assert.Contains("[Analytics] share level=7", shared);

        Do("press " + complete + " OnClickReplayButton", "wait 0.1");
        Assert.Equal(7, Game.PlayingLevelNumber);
        Assert.True(Game.IsPlay());
        // Replay keeps stage 7 and puts the camera at x 560.
        Assert.Equal(560f, Camera.main.transform.position.x);

        Do("press GameManager CompleteLevel 150", "wait 0.2", "press " + complete + " OnClickHomeButton", "wait 0.1");
        Assert.False(Game.IsPlay());
        Assert.Equal("HomePanel", Panels());
    }

    [Fact]
    public void CongratsShowsTheTotalFireworksOnceAndItsButtons()
    {
        Load();
        // The two completions add up to 150 + 120 = 270, which is the total the congrats panel
        // shows.
        Do("press GameManager Play", "press GameManager CompleteLevel 150", "press GameManager CompleteLevel 120");
        Do("press Canvas ShowCongratsPanel", "wait 0.2");
        Assert.Equal("270", Text("Canvas/CongratsPanel/TotalScoreText"));
        GameObject fireworks = Find("Main Camera/Fireworks(Clone)");
        // The fireworks are centred on the camera's x and start at size 2.
        Assert.Equal(Camera.main.transform.position.x, fireworks.transform.position.x);
        Assert.Equal(2f, fireworks.GetComponentsInChildren<ParticleSystem>()[0].startSize);

        Do("wait 3");
        // The fireworks are gone after 3 s. Opening the panel again does not spawn them a second
        // time.
        Assert.Null(Find("Main Camera/Fireworks(Clone)"));
        Do("press Canvas/CongratsPanel OnClickAchievementButton", "wait 0.2");
        Assert.Equal("AchievementPanel", Panels());
        Do("press Canvas ShowCongratsPanel", "wait 0.2");
        Assert.Equal("CongratsPanel", Panels());
        Assert.Null(Find("Main Camera/Fireworks(Clone)"));

        string shared = Do("press Canvas/CongratsPanel OnClickShareButton");
        Assert.Contains("I%20completed%202%20levels", shared);
        Assert.Contains("[Analytics] share from=Congrats", shared);
        // The leaderboard button reports the same total of 270.
        Assert.Contains("ReportScore 270", Do("press Canvas/CongratsPanel OnClickLeaderboardButton"));
        Assert.Contains("[OpenURL] market://", Do("press Canvas/CongratsPanel OnClickRateButton"));
        Do("press Canvas/CongratsPanel OnClickSelectLevelButton", "wait 0.2");
        Assert.Equal("SelectLevelPanel", Panels());
    }

    [Fact]
    public void LevelSelectOpensUpToOnePastTheHighestAndPlaysTheChosenStage()
    {
        Load();
        // One completion scores 175. The playing level is then set to 15 before level select
        // opens, and the pages sit at x −800.
        Do("press GameManager Play", "press GameManager CompleteLevel 175", "press GameManager Restart", "wait 0.1");
        Game.PlayingLevelNumber = 15;
        Do("press Canvas ShowSelectLevelPanel", "wait 0.2");
        Assert.Equal(-800f, Find("Canvas/SelectLevelPanel/Pages").transform.localPosition.x);
        string button = "Canvas/SelectLevelPanel/Pages/LevelButton";
        // With one stage completed, buttons up to 2 can be pressed. Button 3 is locked.
        Assert.True(Find<Button>(button + 2).interactable);
        Assert.False(Find<Button>(button + 3).interactable);
        Assert.NotNull(Find(button + 3 + "/lockImage"));
        Assert.Equal("175", Text(button + 1 + "/scoreText"));
        // A score of 175 earns star 2 but not star 3, whose sprite stays null.
        Assert.NotNull(Find<Image>(button + 1 + "/star2").sprite);
        Assert.Null(Find<Image>(button + 1 + "/star3").sprite);

        Do("press Canvas/SelectLevelPanel OnClickHomeButton", "wait 0.2");
        Assert.Equal("HomePanel", Panels());

        // Choosing level 2 starts play there with the camera at x 137.
        Do("press Canvas ShowSelectLevelPanel", "wait 0.2", "press Canvas/SelectLevelPanel OnClickLevelButton 2", "wait 0.1");
        Assert.True(Game.IsPlay());
        Assert.Equal(137f, Camera.main.transform.position.x);
        // Going home from level select during a run stops the run.
        Do("press Canvas ShowSelectLevelPanel", "wait 0.2", "press Canvas/SelectLevelPanel OnClickHomeButton", "wait 0.1");
        Assert.False(Game.IsPlay());
        Assert.Equal("HomePanel", Panels());
    }

    [Fact]
    public void TurkishStringsAfterChoosingTheLanguage()
    {
        Load();
        Do("press GameManager SetLanguage Turkish");
        Do("press GameManager Play", "press GameManager CompleteLevel 100", "wait 0.2");
        Assert.Equal("SEVİYE 1 BAŞARLI", Text("Canvas/LevelCompletedPanel/titleText"));

        // The language chosen before the reload still applies after it, until English is chosen
        // again.
        Load(1);
        Assert.Equal("TAM", Localization.GetString(Localization.fullU));
        Do("press GameManager SetLanguage English");
        Assert.Equal("FULL", Localization.GetString(Localization.fullU));
    }
}
