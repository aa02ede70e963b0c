/*
 * Each test starts the game afresh through Play, steps it with commands such as taps, waits and
 * tilts, and then checks what was saved in PlayerPrefs, the statics of Lanrorex_GlobalScript or a
 * component in the scene. Finish is the shared helper that drives level 1 through all three
 * checkpoints with a chosen ratio of time to max rank time.
 */
using System;
using UnityEngine;
using Xunit;

// The rules that the game rests on, related cases together.
public class RuleTests
{
    // Level 1 finished after about this many seconds, the time at this share of its max rank time.
    static void Finish(float share, int seconds = 1)
    {
        Play.Level(1);
        Play.Run("enter Checkpoint_1", "enter Checkpoint_2", "wait " + seconds);
        // The max rank time is set to the time elapsed so far divided by share, so the time
        // against it comes to share; after 1 second with share 0.5 it is 2. It is set before
        // Checkpoint_3 is entered, so the finish is judged against it.
        Play.Get<Lanrorex_LevelAndCheckpoints>("LevelAndCheckpoints").fCurrentLevelMaxRankTime = (Time.time - Lanrorex_GlobalScript.fLevelStartTime) / share;
        Play.Run("enter Checkpoint_3");
    }

    /// <summary>
    /// Each case pairs a share with the rank that gets saved: 0.99 gives 3, 1.39 gives 2, 2.99
    /// gives 1 and 3.01 gives 0.
    /// </summary>
    [Theory]
    [InlineData(0.99f, 3)]
    [InlineData(1.39f, 2)]
    [InlineData(2.99f, 1)]
    [InlineData(3.01f, 0)]
    public void RankFollowsTheTimeAgainstTheMaxRankTime(float share, int rank)
    {
        Play.Start();
        Finish(share);
        Assert.Equal(rank, PlayerPrefs.GetInt("fRankLevel_1"));
    }

    [Fact]
    public void ASlowerRunKeepsTheBestTimeAndItsRank()
    {
        Play.Start();
        Finish(0.5f);
        float best = PlayerPrefs.GetFloat("fTimeLevel_1");
        Play.Run("tap xCongratulations");
        Play.Run("wait 2");
        // The second run is slower, with share 3.5 after 2 seconds, so the saved time and rank 3
        // from the first run must stay.
        Finish(3.5f, 2);
        Assert.False(Lanrorex_GlobalScript.bNewBestTime);
        Assert.Equal(best, PlayerPrefs.GetFloat("fTimeLevel_1"));
        Assert.Equal(3, PlayerPrefs.GetInt("fRankLevel_1"));
    }

    [Fact]
    public void LoadLevelTimesCountsOnlySavedLevels()
    {
        Play.Start();
        // This static value is ignored because only times saved in PlayerPrefs are counted: 42.5 +
        // 60 = 102.5 over 2 levels.
        Lanrorex_GlobalScript.fTimeLevel_2 = 99;
        PlayerPrefs.SetFloat("fTimeLevel_1", 42.5f);
        PlayerPrefs.SetFloat("fTimeLevel_3", 60);
        Lanrorex_GlobalScript.LoadLevelTimes();
        Assert.Equal(102.5f, Lanrorex_GlobalScript.fTotalTimes);
        Assert.Equal("2", Lanrorex_GlobalScript.sTotalLevels);
    }

    /// <summary>
    /// 59.999 rounds up to a whole minute, and 3725.25 shows as 62 minutes because minutes never
    /// carry into hours.
    /// </summary>
    [Theory]
    [InlineData(0f, "00:00.00")]
    [InlineData(102.5f, "01:42.50")]
    [InlineData(59.999f, "01:00.00")]
    [InlineData(3725.25f, "62:05.25")]
    public void TimeToTextGivesMinutesSecondsAndHundredths(float seconds, string text)
    {
        Assert.Equal(text, Lanrorex_Time.TimeToText(seconds));
    }

    [Fact]
    public void QualityCyclesWithTheFirstChangeRuleAndSettingsSurviveARestart()
    {
        Play.Start();
        Play.Level(1);
        Play.Run("tap xSettings");
        int[] levels = new int[5];
        for (int i = 0; i < 5; i++)
        {
            Play.Run("tap xChangeQuality");
            levels[i] = Lanrorex_GlobalScript.iQualityMode;
        }
        // Each tap moves the quality up by one, and after 4 it wraps back to 1.
        Assert.Equal(new[] { 1, 2, 3, 4, 1 }, levels);
        // After the controls change, one more quality tap leaves the quality at 2. Quitting then
        // ends the session.
        Play.Run("tap xChangeControls", "tap xChangeQuality");
        Engine.Quit();

        // Reusing the same prefs path makes the restart load the settings that were just saved,
        // and the quality level is applied again.
        Play.Start(PlayerPrefs.path);
        Play.Run("wait 0.02");
        Assert.Equal(1, Lanrorex_GlobalScript.iInputMode);
        Assert.Equal(2, Lanrorex_GlobalScript.iQualityMode);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void TiltCurveHasADeadZoneAndRunsToFullLock()
    {
        Play.Start();
        Play.Level(1);
        // A small tilt keeps steering within 0 to 0.1, while a tilt of 0.5 either way reaches full
        // lock.
        Play.Run("tilt 0.1", "wait 2");
        Assert.InRange(Play.Car.steerInput, 0, 0.1f);
        Play.Run("tilt -0.5", "wait 1");
        Assert.Equal(-1, Play.Car.steerInput);
        Play.Run("tilt 0.5", "wait 2");
        Assert.Equal(1, Play.Car.steerInput);
    }

    [Fact]
    public void TippingEndsTheGameOnlyAfterThreeSettledSeconds()
    {
        Play.Start();
        Play.Level(1);
        Play.Run("roll 0 120", "wait 2", "roll 0 0", "wait 0.1", "roll 70 0", "wait 2");
        Assert.False(Lanrorex_GlobalScript.bGameOver);
        Rigidbody car = Play.Get<Rigidbody>("Car");
        // For 2 seconds the car spins on every other step, and the game is still not over. It ends
        // 0.04 seconds later.
        for (int i = 0; i < 100; i++)
        {
            car.angularVelocity = new Vector3(i % 2 * 5, 0, 0);
            Play.Run("wait 0.02");
        }
        Assert.False(Lanrorex_GlobalScript.bGameOver);
        Play.Run("wait 0.04");
        Assert.True(Lanrorex_GlobalScript.bGameOver);
    }

    [Fact]
    public void StripSpringsBackInsideItsBounds()
    {
        Play.Start();
        Transform first = Play.Get<Transform>("Level_01");
        // A strip dragged past either end springs back to its bound: 0 on the right and -30 on the
        // left.
        Play.Run("wait 3", "drag Level_01 400", "wait 4");
        Assert.InRange(first.localPosition.x, 0, 0.05f);
        Play.Run("drag Level_01 -1400", "wait 4");
        Assert.InRange(first.localPosition.x, -30.05f, -30);
    }

    [Fact]
    public void HarmlessMistakesChangeNothing()
    {
        Play.Start();
        // Even with no network, the ad place is still shown.
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Run("wait 0.02");
        Assert.True(Play.Shown("AdMobPlugin_AdPlace"));
        // With no clips, only a message is printed.
        Play.Get<Lanrorex_ClickSound>("ClickSound").clickSounds = new AudioClip[0];
        Play.Get<Lanrorex_ClickSound>("ClickSound").playClickSound();
        Assert.Contains("There is no click sound...", Play.Run());

        Play.Level(1);
        // The camera's collider entering a checkpoint neither counts it nor moves it.
        Engine.Send(GameObject.Find("Checkpoint_1"), "OnTriggerEnter", Play.Get<Collider>("FollowCamera"));
        Play.Run("wait 0.1");
        Assert.Equal(0, Lanrorex_GlobalScript.iLevelReadyCheckpoints);
        Assert.Equal(0f, Play.Get<Transform>("Checkpoint_1").position.y);
    }
}
