/*
 * Drives the game scene through scripted command strings and checks the camera offset, zoom,
 * active panels and story-played flags at set times for the opening story, skipping it, and the
 * ending story. Each test calls Load, then alternates Do and assertions, so the expected values
 * depend on the order and total length of the waits before them.
 */
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest
{
    /// <summary>
    /// Reads offsetX from the main camera's MainCameraController on every access, so each assertion
    /// sees the current value.
    /// </summary>
    static float Offset
    {
        get { return Camera.main.GetComponent<MainCameraController>().offsetX; }
    }

    [Fact]
    public void OpeningStoryPansZoomsAlertsAndWakesTheRobot()
    {
        Load(storyPlayed: false);
        Do("wait 1");
        Assert.Equal("Story1BeginPanel", Panels());
        // Compared to two decimal places: -13 + 2.44 = -10.56.
        Assert.Equal(-13f + 61 * 0.04f, Offset, 2);
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(Quaternion.identity, Find("Character").transform.rotation);

        Do("wait 3");
        Assert.True(Camera.main.orthographicSize < 5f);
        Assert.NotEqual(0f, Find("Character").transform.rotation.z);
        // Waits add up to 4 seconds here and 10 at the next check, so the alert must first appear
        // between those two times.
        Assert.Null(Find("Story1Begin(Clone)/RobotAlert"));

        Do("wait 6");
        Assert.NotNull(Find("Story1Begin(Clone)/RobotAlert"));
        Assert.True(Offset > -0.1f);

        Do("press GameManager Play", "wait 2");
        // Two seconds after Play, the offset must be exactly 4 and the zoom back at 5.
        Assert.Equal(4f, Offset);
        Assert.Equal(5f, Camera.main.orthographicSize);

        Do("touch Story1Begin(Clone)", "wait 0.1");
        Assert.True(Story1BeginController.IsStory1BeginPlayed());
        Assert.Null(Find("Story1Begin(Clone)"));
    }

    [Fact]
    public void SkippingTheOpeningStoryGoesHome()
    {
        Load(storyPlayed: false);
        Do("wait 1", "press Canvas/Story1BeginPanel OnClickSkipButton", "wait 1");
        // One second after the skip press, the story panel is still showing; it changes to home
        // only by the later check.
        Assert.Equal("Story1BeginPanel", Panels());
        Do("wait 2");
        Assert.Equal("HomePanel", Panels());
        Assert.Equal(0f, Offset);
        Assert.Equal(29f, Camera.main.transform.position.x);
        Assert.Null(Find("Story1Begin(Clone)/RobotAlert"));
        // Skipping leaves the opening story marked as not played.
        Assert.False(Story1BeginController.IsStory1BeginPlayed());
    }

    [Fact]
    public void EndingStorySlowsRepairsLightsUpAndShowsTheCongrats()
    {
        Load(30);
        Do("press GameManager Play");
        Assert.Equal("99", Text("Canvas/EnergyBar/EnergyText"));
        Rigidbody2D robot = Find<Rigidbody2D>("Robot");
        Do("robot 2650", "touch Story1End(Clone)");
        robot.velocity = new Vector2(6f, 0f);
        Do("wait 0.2");
        // Later checks compare the camera against this: it stays equal while the robot is held and
        // moves past it once released.
        float stopped = Camera.main.transform.position.x;
        Do("wait 1.5");
        Assert.Equal(1, Find<RobotController>("Robot").isShadowGrounded);
        Assert.Equal(0f, robot.velocity.x);
        Assert.Equal(stopped, Camera.main.transform.position.x);

        Do("wait 0.5");
        Assert.NotNull(Find("Story1End(Clone)/robotFixLight"));
        Assert.NotNull(Find("Story1End(Clone)/redLine"));
        Assert.Null(Find("Story1End(Clone)/stationError"));
        Assert.False(Story1EndController.IsStory1EndPlayed());

        Do("wait 7");
        Assert.True(Story1EndController.IsStory1EndPlayed());
        Assert.Null(Find("Story1End(Clone)/redLine"));
        Assert.NotNull(Find("Story1End(Clone)/threeGreenLights"));
        Assert.Equal(1f, Find("GreenLight2").transform.localScale.x);

        Do("wait 2.2");
        Assert.Equal(0, Find<RobotController>("Robot").isShadowGrounded);
        // The speed of 6 set directly above comes back after the hold.
        Assert.Equal(6f, robot.velocity.x);
        Assert.True(Camera.main.transform.position.x > stopped);
        Do("wait 2");
        Assert.Equal("CongratsPanel", Panels());
        Assert.True(Game.IsPlayingCongrats());
    }
}
