/*
 * These tests follow the game loop and the way the scene is built. One run plays, fails, replays,
 * completes and continues, then restarts back to the home panel; along the way it tracks energy,
 * attempts, best score and the level counters. Load(n) starts with n stages already completed,
 * which fixes where the stage, robot and camera are placed. Other tests cover the coming-soon
 * segments past stage 30, the camera following the robot, the parallax layers, and the day-night
 * colours taken from the clock.
 */
using System;
using UnityEngine;
using Xunit;

public class GameFlowTests : SceneTest
{
    [Fact]
    public void PlayGameOverCompleteContinueReplayAndHome()
    {
        Load();
        Do("press GameManager Play", "wait 0.2");
        Assert.True(Game.IsPlay());
        Assert.Equal("", Panels());
        Assert.Equal("99", Text("Canvas/EnergyBar/EnergyText"));

        // The game-over panel shows up between 0.4 and 0.6 s after GameOver, not immediately.
        Do("press GameManager GameOver", "wait 0.4");
        Assert.False(Game.IsPlay());
        Assert.Equal("", Panels());
        Do("wait 0.2");
        Assert.Equal("GameOverPanel", Panels());

        // Replay spends one more energy (99 → 98) and stays on level 1.
        Do("press GameManager Replay", "wait 0.1");
        Assert.True(Game.IsPlay());
        Assert.Equal("98", Text("Canvas/EnergyBar/EnergyText"));
        Assert.Equal(1, Game.PlayingLevelNumber);

        // Finishing level 1 sets the completed counters to 1 and moves the playing level and its
        // label to 2. The attempt count is 2 because level 1 was started by Play and again by
        // Replay.
        Do("press GameManager CompleteLevel 175", "wait 0.2");
        Assert.Equal("LevelCompletedPanel", Panels());
        Assert.Equal(1, Game.LevelNumber);
        Assert.Equal(1, Game.LastCompletedLevelNumber);
        Assert.Equal(2, Game.PlayingLevelNumber);
        Assert.Equal("2", Text("Canvas/LevelNumber/LevelNumberText"));
        Assert.Equal("2", Text("Canvas/LevelCompletedPanel/attemptsText"));
        Assert.NotNull(Find("Level2(Clone)"));

        Do("press Canvas/LevelCompletedPanel OnClickContinueButton", "wait 0.2");
        Assert.True(Game.IsPlay());
        Assert.Equal("", Panels());
        Do("press GameManager CompleteLevel 175", "wait 0.2");
        // Level 2 was finished on its first try after Continue, so the attempt count is 1.
        Assert.Equal("1", Text("Canvas/LevelCompletedPanel/attemptsText"));

        // Restart goes back home on the next unplayed level, level 3, and places the camera at x
        // 225.
        Do("press GameManager Restart", "wait 0.1");
        Assert.False(Game.IsPlay());
        Assert.Equal("HomePanel", Panels());
        Assert.Equal(3, Game.PlayingLevelNumber);
        Assert.Equal(225f, Camera.main.transform.position.x);
    }

    [Fact]
    public void AReplayWithALowerScoreKeepsTheBest()
    {
        Load();
        Do("press GameManager Play", "press GameManager CompleteLevel 190", "wait 0.2");
        // The replay scores 120 on the same level. The panel shows it, but the stored best and the
        // total stay at 190.
        Do("press Canvas/LevelCompletedPanel OnClickReplayButton", "wait 0.1", "press GameManager CompleteLevel 120", "wait 0.2");
        Assert.Equal("120", Text("Canvas/LevelCompletedPanel/scoreText"));
        Assert.Equal("190", Text("Canvas/LevelCompletedPanel/bestScoreText"));
        Assert.Equal(190, Game.ScoreMngr.GetTotalScore());
    }

    [Fact]
    public void StageBuildingPlacesCameraAndRobotAndTheOpeningStory()
    {
        // With the opening story unplayed, its prefab is spawned. The camera x is checked only to
        // one decimal.
        Load(storyPlayed: false);
        Assert.Equal(16f, Camera.main.transform.position.x, 1);
        Assert.Equal(29f, Find("Robot").transform.position.x);
        Assert.NotNull(Find("Level1(Clone)"));
        Assert.NotNull(Find("Story1Begin(Clone)"));

        // With 4 stages completed, level 5 is built, and the camera sits 4 units ahead of the
        // robot (393 against 389).
        Load(4);
        Assert.Equal(393f, Camera.main.transform.position.x);
        Assert.Equal(389f, Find("Robot").transform.position.x);
        Assert.NotNull(Find("Level5(Clone)"));
        Assert.Null(Find("Story1Begin(Clone)"));
    }

    [Fact]
    public void ComingSoonSegmentsChainAndTheOldestStageGoes()
    {
        // After the ending flag and 30 completions, the ending story is not spawned and a
        // coming-soon segment is placed at 2700.
        PlayerPrefs.SetInt(Story1EndController.keyStory1End, 1);
        Load(30);
        LevelManager levels = Find<LevelManager>("Levels");
        Assert.Equal(2619f, Camera.main.transform.position.x);
        Assert.Null(Find("Story1End(Clone)"));
        GameObject first = Find("LevelComingSoon(Clone)");
        Assert.Equal(2700f, first.transform.position.x);

        GameObject second = levels.CreateLevel(32);
        // Each further coming-soon segment sits 40.8 units after the previous one (2700 → 2740.8).
        Assert.Equal(2740.8f, second.transform.position.x, 3);
        // After two deletions and a frame, the first segment is destroyed and compares false
        // through Unity's bool conversion, while the newer one survives.
        levels.DeleteLevel();
        levels.DeleteLevel();
        Do("wait 0.1");
        Assert.False(first);
        Assert.True(second);
    }

    [Fact]
    public void StageNumberShowsTheNumberOrTheComingSoonMark()
    {
        Load(6);
        Assert.Equal("7", Text("Canvas/LevelNumber/LevelNumberText"));
        Assert.Null(Find("Canvas/LevelNumber/Mark"));

        Load(30);
        // Past the last stage the number text is empty and the Mark image is shown instead.
        Assert.Equal("", Text("Canvas/LevelNumber/LevelNumberText"));
        Assert.NotNull(Find("Canvas/LevelNumber/Mark"));
    }

    [Fact]
    public void CameraFollowsTheRobotAndTheBackgroundScrolls()
    {
        Load();
        // The robot is moved to x 300 and the camera follows 4 units ahead, at 304. The sky
        // follows the camera.
        Do("press GameManager Play", "robot 300", "wait 0.5");
        Transform camera = Camera.main.transform;
        Assert.Equal(304f, camera.position.x);
        Assert.Equal(304f, Find("Sky").transform.position.x);
        foreach (string layer in new[] { "Mountain1Manager", "Mountain2Manager", "Mountain3Manager", "Lava1Manager", "Lava2Manager", "Lava3Manager" })
        {
            Transform manager = Find(layer).transform;
            // Each layer keeps a tile at or beyond the camera and has dropped any tile more than
            // 25 units behind it.
            Assert.True(manager.GetChild(manager.childCount - 1).position.x >= camera.position.x, layer + " has a tile ahead");
            Assert.True(manager.GetChild(0).position.x > camera.position.x - 25f, layer + " dropped the tiles behind");
        }
        float lava = Find("Lava1Manager").transform.GetChild(0).position.x;
        Do("wait 1");
        // The first lava tile drifts left 0.005 per frame, so 60 frames in one second move it 0.3.
        Assert.Equal(lava - 60 * 0.005f, Find("Lava1Manager").transform.GetChild(0).position.x, 3);
    }

    [Fact]
    public void DayNightColoursTheSceneFromTheClock()
    {
        Load();
        DayNightController dayNight = Find<DayNightController>("DayNight");
        // The colours are set to transparent black before InitLate, so the assertions can only
        // pass if InitLate repaints them.
        var blank = new Color(0f, 0f, 0f, 0f);
        Find<ParticleSystem>("RobotDustParticleSystem").startColor = blank;
        Find<ParticleSystem>("Main Camera/DustParticle").startColor = blank;
        Find<SpriteRenderer>("Level1(Clone)/Lands/Land2").color = blank;
        Find("Mountain2Manager").transform.GetChild(0).GetComponent<SpriteRenderer>().color = blank;
        dayNight.InitLate(Find("Level1(Clone)"));
        // The clock check takes UTC minutes since DateTime's zero value modulo 1480 and allows a
        // 1-minute margin.
        double utcMinutes = (DateTime.UtcNow - new DateTime()).TotalMinutes % 1480;
        Assert.InRange(dayNight.GetMarsDayMinutes(), utcMinutes - 1, utcMinutes + 1);
        // The sky phase is the clock shifted by 1010 minutes, modulo 1480. Below 740 the sky is
        // white; from 890 to 1330 it is a fixed blue; any other phase only has to differ from
        // white.
        float minutes = (dayNight.GetMarsDayMinutes() + 1010) % 1480;
        Assert.NotEqual(blank, Find<ParticleSystem>("RobotDustParticleSystem").startColor);
        Color ground = Find<ParticleSystem>("RobotDustParticleSystem").startColor;
        Color sky = Find<SpriteRenderer>("Sky").color;
        Assert.Equal(ground, Find<SpriteRenderer>("Level1(Clone)/Lands/Land2").color);
        Assert.Equal(ground, Find<ParticleSystem>("Main Camera/DustParticle").startColor);
        Assert.Equal(dayNight.mountain2.GetComponent<SpriteRenderer>().color, Find("Mountain2Manager").transform.GetChild(0).GetComponent<SpriteRenderer>().color);
        if (minutes < 740)
        {
            Assert.Equal(Color.white, sky);
        }
        else if (minutes >= 890 && minutes < 1330)
        {
            Assert.Equal(new Color(40f / 255f, 45f / 255f, 184f / 255f), sky);
        }
        else
        {
            Assert.NotEqual(Color.white, sky);
        }
    }
}
