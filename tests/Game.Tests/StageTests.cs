/*
 * These tests check the trigger points of stage hazards. Play(n) loads with n − 1 stages
 * completed, so level n is built as Level{n}(Clone), and it records n in stage. Body, Rb and X use
 * that number to find hazards by child name. Most tests call RobotAt twice: once just outside a
 * distance from a hazard, where the body stays kinematic or still, and once just inside it, where
 * it is released or spins. Each number in a test is set between those two positions.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each stage's hazards, in the stage as LevelManager builds it; the robot is put where its run
/// would carry it.
/// </summary>
public class StageTests : SceneTest
{
    /// <summary>
    /// Body, Rb and X read this field, so Play has to run before any of them.
    /// </summary>
    int stage;

    void Play(int n)
    {
        stage = n;
        Load(n - 1);
    }

    GameObject Body(string name)
    {
        return Find("Level" + stage + "(Clone)/" + name);
    }

    Rigidbody2D Rb(string name)
    {
        return Body(name).GetComponent<Rigidbody2D>();
    }

    float X(string name)
    {
        return Body(name).transform.position.x;
    }

    /// <summary>
    /// RobotAt moves the robot to x at a fixed height of y −2, then steps time, by default one 60
    /// fps frame.
    /// </summary>
    static void RobotAt(float x, float seconds = 1f / 60f)
    {
        Find("Robot").transform.position = new Vector2(x, -2f);
        Host.Run(seconds);
    }

    [Fact]
    public void Stage3RocksDropSpinningEachAtItsOwnDistance()
    {
        Play(3);
        // Rock 1 is released between 8.1 and 7.9 units before it and spins at 850. Rock 2, farther
        // on, stays held.
        RobotAt(X("rock1") - 8.1f);
        Assert.True(Rb("rock1").isKinematic);
        RobotAt(X("rock1") - 7.9f);
        Assert.False(Rb("rock1").isKinematic);
        Assert.Equal(850f, Rb("rock1").angularVelocity);
        Assert.True(Rb("rock2").isKinematic);
    }

    [Fact]
    public void Stage5SawsSpinBothWaysOnceTheRobotNearsTheFirst()
    {
        Play(5);
        // The trigger sits between 11.3 and 11.1 units before saw 1. Saws then spin at 480 with
        // alternating sign.
        RobotAt(X("saw1") - 11.3f);
        Assert.Equal(0f, Rb("saw1").angularVelocity);
        RobotAt(X("saw1") - 11.1f);
        Assert.Equal(480f, Rb("saw6").angularVelocity);
        Assert.Equal(-480f, Rb("saw11").angularVelocity);
    }

    [Fact]
    public void Stage6RocksArePushedBackWithASpin()
    {
        Play(6);
        // This uses two frames. Rock 4 has been pushed back to −200/60 with a spin of 80/60, while
        // rock 5 stays held.
        RobotAt(X("rock4") - 14.9f, 2f / 60f);
        Assert.False(Rb("rock4").isKinematic);
        Assert.Equal(-200f / 60f, Rb("rock4").velocity.x, 3);
        Assert.Equal(80f / 60f, Rb("rock4").angularVelocity, 3);
        Assert.True(Rb("rock5").isKinematic);
    }

    [Fact]
    public void Stage9StonesSlideToTheirSpotsFromGround7()
    {
        Play(9);
        float ground = X("ground7");
        float stone = X("stone1");
        // The trigger sits between 30.1 and 29.9 units before ground 7. Stone 1 has moved 4 left a
        // second later and stops at ground − 26.5.
        RobotAt(ground - 30.1f);
        Assert.Equal(stone, X("stone1"));
        RobotAt(ground - 29.9f, 1f);
        Assert.Equal(stone - 4f, X("stone1"), 2);
        Host.Run(2f);
        Assert.Equal(ground - 26.5f, X("stone1"), 3);
        // Stone 3 ends 44 units from the level's origin.
        Assert.Equal(X("stone3"), 40f + 4f + Find("Level9(Clone)").transform.position.x, 3);
    }

    [Fact]
    public void Stage9StonesRaiseDustOnContact()
    {
        Play(9);
        Do("touch Level9(Clone)/stone2");
        // The dust is spawned under stone 2 and mirrored on x.
        Assert.Equal(-1f, Find("Level9(Clone)/stone2/StoneDustSmall(Clone)").transform.localScale.x);
    }

    [Fact]
    public void Stage10SawsTurnEveryFrameAndRocksRollWhenNear()
    {
        Play(10);
        Quaternion start = Body("saw18").transform.rotation;
        RobotAt(X("rock1") - 12.1f, 0.5f);
        // In 0.5 s the saw turns 250°, which is 500° a second. It turns whether or not the robot
        // is near.
        Assert.Equal((start * Quaternion.Euler(0f, 0f, 250f)).z, Body("saw18").transform.rotation.z, 3);
        Assert.Equal(0f, Rb("rock9").angularVelocity);
        // The rocks roll once the robot is between 12.1 and 11.9 units before rock 1.
        RobotAt(X("rock1") - 11.9f);
        Assert.Equal(-150f, Rb("rock9").angularVelocity);
    }

    [Theory]
    [InlineData(13, "saw6", -300f)]
    [InlineData(15, "rock19", -500f)]
    [InlineData(18, "enemy4", -400f)]
    [InlineData(27, "sawBig3", 400f)]
    public void StagesSpinTheirHazardsFromTheStart(int n, string body, float angularVelocity)
    {
        // These bodies already spin at the first frame, with no trigger.
        Play(n);
        Assert.Equal(angularVelocity, Rb(body).angularVelocity);
    }

    [Fact]
    public void Stage16BouldersAndGroundGiveWay()
    {
        Play(16);
        // Rock 1 is already falling at 3 units. Ground item 1 is released between 3 and 1.9 units,
        // and ground item 2 is still held.
        RobotAt(X("groundItem1") - 3f);
        Assert.True(Rb("groundItem1").isKinematic);
        Assert.False(Rb("rock1").isKinematic);
        RobotAt(X("groundItem1") - 1.9f);
        Assert.False(Rb("groundItem1").isKinematic);
        Assert.True(Rb("groundItem2").isKinematic);
    }

    [Fact]
    public void Stage17EnemiesSpinOnlyInsideTheWindow()
    {
        Play(17);
        // The second position is farther back, so at 12.5 units the enemies spin and at 11.9 units
        // they stay still.
        RobotAt(X("enemy1") - 11.9f);
        Assert.Equal(0f, Rb("enemy1").angularVelocity);
        RobotAt(X("enemy1") - 12.5f);
        Assert.Equal(300f, Rb("enemy1").angularVelocity);
        Assert.Equal(-300f, Rb("enemy6").angularVelocity);
        Assert.Equal(300f, Rb("enemy8").angularVelocity);
    }

    [Fact]
    public void Stage20RocksDropAndCrackOnTheGround()
    {
        Play(20);
        // Rock 3 drops between 0.7 and 0.5 units. Rock 1 is also free by then.
        RobotAt(X("rock3") - 0.7f);
        Assert.True(Rb("rock3").isKinematic);
        RobotAt(X("rock3") - 0.5f);
        Assert.False(Rb("rock3").isKinematic);
        Assert.False(Rb("rock1").isKinematic);

        var ground = new GameObject("Ground") { tag = "Ground" };
        // Hitting the robot leaves the edge in place. Hitting an object tagged Ground swaps the
        // edge for a crack, plays the sound, and puts dust 0.5 below the rock.
        Body("rock3").SendMessage("OnCollisionEnter2D", new Collision2D(Find("Robot")));
        Assert.NotNull(Body("rock3/Edge"));
        Body("rock3").SendMessage("OnCollisionEnter2D", new Collision2D(ground));
        Assert.Null(Body("rock3/Edge"));
        Assert.NotNull(Body("rock3/Crack"));
        Assert.True(Body("rock3").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Body("rock3").transform.position.y - 0.5f, Find("StoneDust(Clone)").transform.position.y);
    }

    [Fact]
    public void Stage21And23HazardsSpinOnceTheRobotIsNear()
    {
        Play(21);
        // At stage 21 the trigger sits between 13.7 and 13.5 units and rock 8 spins at −230. At
        // stage 23 it sits between 14.7 and 14.5 units and enemy 10 spins at 300.
        RobotAt(X("rock1") - 13.7f);
        Assert.Equal(0f, Rb("rock8").angularVelocity);
        RobotAt(X("rock1") - 13.5f);
        Assert.Equal(-230f, Rb("rock8").angularVelocity);

        Play(23);
        RobotAt(X("enemy1") - 14.7f);
        Assert.Equal(0f, Rb("enemy10").angularVelocity);
        RobotAt(X("enemy1") - 14.5f);
        Assert.Equal(300f, Rb("enemy10").angularVelocity);
    }

    [Fact]
    public void Stage22RocksAreFlungSidewaysAndRock7ShakesUntilThrown()
    {
        Play(22);
        // Rock 0 is flung at −600/60 with a spin of 150/60, two frames after the robot comes
        // within 5.9 units.
        RobotAt(X("rock0") - 5.9f, 2f / 60f);
        Assert.Equal(-600f / 60f, Rb("rock0").velocity.x, 3);
        Assert.Equal(150f / 60f, Rb("rock0").angularVelocity, 3);

        // At 4.5 units rock 7 only shakes. At 3.9 units it is thrown at speed 500/60, and its spin
        // is −0.3 times its x velocity.
        RobotAt(X("rock7") - 4.5f, 0.2f);
        Assert.NotEqual(0f, Body("rock7").transform.localRotation.z);
        RobotAt(X("rock7") - 3.9f, 2f / 60f);
        Assert.Equal(500f / 60f, System.Math.Abs(Rb("rock7").velocity.x), 3);
        Assert.Equal(-Rb("rock7").velocity.x * 0.3f, Rb("rock7").angularVelocity, 3);
    }

    [Fact]
    public void Stage25StonesSlideTowardTheirTargets()
    {
        Play(25);
        float ground = X("ground7");
        float stone = X("stone1");
        // The trigger sits between 28.7 and 28.5 units before ground 7. A second later stone 2 is
        // at ground − 15.8.
        RobotAt(ground - 28.7f);
        Assert.Equal(stone, X("stone1"));
        RobotAt(ground - 28.5f, 1f);
        Assert.Equal(stone - 4f, X("stone1"), 2);
        Assert.Equal(ground - 15.8f, X("stone2"), 3);
    }

    [Fact]
    public void Stage30RocksFallOnTheirTimetableFromTheStartTrigger()
    {
        Play(30);
        Host.Run(1f);
        // Entry by a collider on an object named Stone leaves rock 0 held. The touch command then
        // releases it on the next frame.
        Body("StartTime").SendMessage("OnTriggerEnter2D", new GameObject("Stone").AddComponent<Collider2D>());
        Host.Run(0.4f);
        Assert.True(Rb("rock0").isKinematic);

        Do("touch Level30(Clone)/StartTime");
        Host.RunFrame(1f / 60f);
        Assert.False(Rb("rock0").isKinematic);
        Assert.True(Rb("rock1").isKinematic);
        // Rock 1 falls within the next 0.55 s. Rock 35 falls after about 5.7 s more, moving at
        // −40/60.
        Host.Run(0.55f);
        Assert.False(Rb("rock1").isKinematic);
        Assert.True(Rb("rock35").isKinematic);
        Host.Run(5.7f);
        Assert.False(Rb("rock35").isKinematic);
        Assert.Equal(-40f / 60f, Rb("rock35").velocity.x, 3);
    }

    [Fact]
    public void Stage30MeteorIsPushedLeftUntilItLands()
    {
        Play(30);
        Host.Run(0.5f);
        float speed = Rb("Meteor").velocity.x;
        Assert.True(speed < 0f);
        Body("Meteor").SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Ground") { tag = "Ground" }));
        Host.Run(0.5f);
        // After a Ground-tagged hit, the meteor's x velocity is 2/60 lower half a second later.
        Assert.Equal(speed - 2f / 60f, Rb("Meteor").velocity.x, 3);
    }

    [Fact]
    public void EarthquakeOnPlayOrContinueShakesTheCameraThenSettlesAndGoes()
    {
        Play(12);
        // Playing stage 12 shakes the camera. After about 33 s the quake object is gone and the
        // camera is back at y 0.
        Do("press GameManager Play", "wait 2");
        Assert.NotEqual(0f, Camera.main.transform.position.y);
        Do("wait 31");
        Assert.Null(Find("EarthQuake(Clone)"));
        Assert.Equal(0f, Camera.main.transform.position.y);

        Play(11);
        Do("press GameManager Play", "wait 2");
        Assert.Null(Find("EarthQuake(Clone)"));
        // Stage 11 has no quake when played, but continuing into stage 12 spawns one.
        Do("press GameManager CompleteLevel 100", "wait 0.2", "press Canvas/LevelCompletedPanel OnClickContinueButton", "wait 2");
        Assert.NotNull(Find("EarthQuake(Clone)"));
    }
}
