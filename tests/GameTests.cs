/*
 * Checks the game end to end through the Play host. Each test begins with Play.Start, which opens
 * the menu, and may store preferences before driving frames with text commands to Play.Run (wait,
 * tap, drag, hold, release, roll, tilt, enter, hit, ground). It then checks the printed text that
 * Run returns, objects fetched by name with Play.Get and Play.Shown, the static globals,
 * PlayerPrefs and Engine. Play.Level goes straight into a level, and the level's exit or game-over
 * buttons lead back to the menu.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each part of the game, the menu first, then a level.
public class GameTests
{
    [Fact]
    public void MenuStart()
    {
        Play.Start();
        // Preferences stored between Start and the first Run are already read by the menu's first
        // frames: the input mode comes through, and the total of 30 is the one saved level time.
        PlayerPrefs.SetInt("iInputMode", 1);
        PlayerPrefs.SetFloat("fTimeLevel_2", 30);
        string shown = Play.Run("wait 0.1");
        Assert.Equal(1, Lanrorex_GlobalScript.iInputMode);
        // With no quality saved, the menu both stores and applies level 3.
        Assert.Equal(3, PlayerPrefs.GetInt("iQualityMode"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(30f, Lanrorex_GlobalScript.fTotalTimes);
        Assert.Contains("Ad: SMART_BANNER banner created at topCenter", shown);
        Assert.Contains("Ad: interstitial requested", shown);
        Assert.False(Play.Shown("AdMobPlugin_AdPlace"));
        Play.Level(1);
        // Coming back to the menu from a level prints no new banner.
        Assert.DoesNotContain("banner created", Play.Run("tap xExitSign", "wait 0.1"));
    }

    [Fact]
    public void LevelStripScrollsCoastsAndKeepsItsOffset()
    {
        Play.Start();
        Play.Run("wait 3");
        GameObject[] strip = Play.Get<Lanrorex_MainGUITouchAndMoveStart>("MainGUI").iMoveableGameObjets;
        float[] before = strip.Select(o => o.transform.localPosition.x).ToArray();
        // A 600-pixel drag to the left, so the strip's offset is expected to come out negative.
        Play.Run("drag Level_01 -600");
        float moved = strip[0].transform.localPosition.x - before[0];
        // The 35 strip entries are distinct objects, and each one shifts by exactly the same
        // amount (to 3 decimals), so the strip moves as one piece.
        Assert.Equal(35, strip.Distinct().Count());
        Assert.True(moved < -14);
        for (int i = 0; i < strip.Length; i++) Assert.Equal(before[i] + moved, strip[i].transform.localPosition.x, 3);
        Play.Run("wait 2");
        // After the finger lifts, the strip keeps coasting at least 4 more units left within 2
        // seconds.
        Assert.True(strip[0].transform.localPosition.x < before[0] + moved - 4);
        float kept = Lanrorex_GlobalScript.fScrollX;
        Play.Level(1);
        Play.Run("tap xExitSign", "wait 0.02");
        // The offset kept in fScrollX is put back on Level_01 once the menu is reopened from a
        // level.
        Assert.Equal(kept, Play.Get<Transform>("Level_01").localPosition.x, 3);
    }

    [Fact]
    public void UnlockingHidesTheNextPadlock()
    {
        Play.Start();
        PlayerPrefs.SetInt("iLevel1", 1);
        Play.Run("wait 0.1");
        // A saved iLevel1 of 1 hides only the next padlock, so level 3 stays locked.
        Assert.False(Play.Get<Renderer>("Level_02_padlock").enabled);
        Assert.True(Play.Get<Renderer>("Level_03_padlock").enabled);
    }

    [Fact]
    public void OpenALevel()
    {
        Play.Start();
        Play.Run("wait 3");
        // A locked level loads nothing, even with a drag in the same Run. Its padlock swells above
        // scale 1, then settles to 0.3 within half a second.
        Assert.DoesNotContain("loaded", Play.Run("tap Level_03", "drag Level_01 -100"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Transform padlock = Play.Get<Transform>("Level_03_padlock");
        Assert.True(padlock.localScale.x > 1);
        Play.Run("wait 0.5");
        Assert.Equal(0.3f, padlock.localScale.x, 3);

        // A second Start with iLevel2 saved makes the same tap click and load Level_03.
        Play.Start();
        PlayerPrefs.SetInt("iLevel2", 1);
        string shown = Play.Run("wait 3", "tap Level_03");
        Assert.Contains("Sound menu click", shown);
        Assert.Contains("Level_03 loaded", shown);
    }

    [Fact]
    public void MoreGamesAndExit()
    {
        Play.Start();
        Assert.Contains("Opening market://", Play.Run("wait 1", "tap MoreButton"));
        Assert.Contains("Quitting", Play.Run("tap ExitButton"));
        Assert.True(Engine.hasQuit);
        // Quitting leaves the preferences written to the file at PlayerPrefs.path.
        Assert.Contains("iInputMode", System.IO.File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void TotalTimes()
    {
        Play.Start();
        PlayerPrefs.SetFloat("fTimeLevel_1", 42.5f);
        PlayerPrefs.SetFloat("fTimeLevel_3", 60f);
        Play.Run("wait 0.1");
        // 42.5 s + 60 s = 102.5 s, shown as 01:42.50. The label names Level 2 while levels 1 and 3
        // have times. The shadow text must match.
        Assert.Equal("Total times: 01:42.50 (Level 2)", Play.Get<GUIText>("MainScore").text);
        Assert.Equal("Total times: 01:42.50 (Level 2)", Play.Get<GUIText>("MainScoreShadow").text);
    }

    [Fact]
    public void MenuInterstitial()
    {
        Play.Start();
        // The menu's interstitial appears between 3.9 s and 4.1 s after Start, and again right
        // after a game over in a level sends the player back.
        Assert.DoesNotContain("interstitial displayed", Play.Run("wait 3.9"));
        Assert.Contains("interstitial displayed", Play.Run("wait 0.2"));
        Play.Level(1);
        Play.Run("roll 0 120", "wait 4", "tap xGameOver");
        Assert.Contains("interstitial displayed", Play.Run("wait 0.1"));
    }

    [Fact]
    public void LevelStart()
    {
        Play.Start();
        PlayerPrefs.SetInt("iInputMode", 1);
        // Level_02 is tapped before Level_01. Entering the level prints that the banner is hidden.
        Assert.Contains("Ad: banner hidden", Play.Run("wait 1", "tap Level_02", "tap Level_01", "wait 0.1"));
        Assert.Equal("0/3", Play.Get<GUIText>("Score").text);
        Assert.Equal("0/3", Play.Get<GUIText>("ScoreShadow").text);
        // The button width follows the screen's aspect: 0.12 × 1.665665 / (1920 / 1080) ≈ 0.1124.
        Assert.Equal(0.12f * 1.665665f / (1920f / 1080f), Play.Get<Transform>("xForward").localScale.x, 4);
        Assert.False(Play.Get<Renderer>("BackStopLightL").enabled);
        Assert.True(Play.Shown("xForward"));
        Assert.False(Play.Shown("xForwardG"));
    }

    [Fact]
    public void DriveWithButtons()
    {
        Play.Start();
        PlayerPrefs.SetInt("iInputMode", 1);
        Play.Level(1);
        Play.Run("hold xBack", "wait 0.1");
        // Back alone gives a motor input of -1.
        Assert.Equal(-1, Play.Car.motorInput);
        Play.Run("release xBack", "hold xForward", "hold xRight", "wait 0.2");
        Assert.Equal(1, Play.Car.motorInput);
        // Steering ramps instead of jumping: after 0.2 s of holding right it sits between 0.4 and
        // 0.5. After release, it eases back into 0.01..0.2 over the next 0.2 s.
        Assert.InRange(Play.Car.steerInput, 0.4f, 0.5f);
        Play.Run("release xRight", "wait 0.2");
        Assert.InRange(Play.Car.steerInput, 0.01f, 0.2f);
        Play.Run("hold xHandBrake");
        // The handbrake forces the motor to 0 while forward is still held, and it lights the rear
        // stop light.
        Assert.Equal(0, Play.Car.motorInput);
        Assert.Equal(1, Play.Car.handbrakeInput);
        Assert.True(Play.Get<Renderer>("BackStopLightR").enabled);
        Play.Run("release xHandBrake", "release xForward", "wait 0.02");
        // Releasing both clears the inputs and the light within one 0.02 s frame.
        Assert.Equal(0, Play.Car.motorInput);
        Assert.Equal(0, Play.Car.handbrakeInput);
        Assert.False(Play.Get<Renderer>("BackStopLightR").enabled);
    }

    [Fact]
    public void Repair()
    {
        Play.Start();
        PlayerPrefs.SetInt("iInputMode", 1);
        Play.Level(1);
        Play.Run("tap xRepair");
        // Tapping repair starts the bounce and shows a text that is gone after one second.
        Assert.True(Play.Get<CarDamage>("Car").m_doBounce);
        Assert.True(Play.Shown("xRepairingText"));
        Play.Run("wait 1");
        Assert.False(Play.Shown("xRepairingText"));
    }

    [Fact]
    public void DriveByTilt()
    {
        Play.Start();
        Play.Level(1);
        // Without iInputMode set, the level uses the G buttons and tilt. A tilt of 0.3 already
        // gives full steering of 1.
        Play.Run("tilt 0.3", "hold xForwardG", "wait 1");
        Assert.Equal(1, Play.Car.steerInput);
        Assert.Equal(1, Play.Car.motorInput);
        Play.Run("release xForwardG", "hold xHandBrakeG");
        Assert.Equal(1, Play.Car.handbrakeInput);
        Play.Run("release xHandBrakeG", "tap xGyroResetG");
        Assert.True(Play.Shown("xGyroReset1Text") && Play.Shown("xGyroReset2Text"));
        Play.Run("wait 1");
        Assert.False(Play.Shown("xGyroReset1Text"));
        // No command undoes the 0.3 tilt, so the reset makes the current tilt read as level and
        // steering returns to about 0.
        Assert.InRange(Play.Car.steerInput, -0.01f, 0.01f);
    }

    [Fact]
    public void CamerasStepAndTheSceneFollows()
    {
        Play.Start();
        Play.Level(1);
        Renderer sign = Play.Get<Renderer>("Sign");
        Assert.False(sign.enabled);
        // Each tap on xCamera steps FollowCamera, FixedCamera1, FixedCamera2, then FollowCamera
        // again. The Sign renderer is on with FixedCamera1 and off again with FollowCamera.
        Play.Run("tap xCamera");
        Camera ahead = Play.Get<Camera>("FixedCamera1");
        Assert.True(ahead.enabled);
        Assert.False(Play.Get<Camera>("FollowCamera").enabled);
        Assert.True(sign.enabled);
        // The front light takes the active camera's rotation.
        Assert.Equal(ahead.transform.rotation, Play.Get<Transform>("FrontLightL").rotation);
        Play.Run("tap xCamera");
        Assert.True(Play.Get<Camera>("FixedCamera2").enabled);
        Play.Run("tap xCamera");
        Assert.True(Play.Get<Camera>("FollowCamera").enabled);
        Assert.False(sign.enabled);
    }

    [Fact]
    public void Settings()
    {
        Play.Start();
        Play.Level(1);
        Play.Run("tap xSettings");
        Assert.True(Play.Shown("xChangeQuality") && Play.Shown("xMQText") && Play.Shown("xGyroscopeText"));
        // Quality toggles from the default 3 to 1, both applied and saved. The controls toggle to
        // buttons (iInputMode 1) and back to the G set.
        Play.Run("tap xChangeQuality");
        Assert.True(Play.Shown("xOFFText"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(1, PlayerPrefs.GetInt("iQualityMode"));
        Play.Run("tap xChangeControls");
        Assert.Equal(1, PlayerPrefs.GetInt("iInputMode"));
        Assert.True(Play.Shown("xButtonsText") && Play.Shown("xForward"));
        Assert.False(Play.Shown("xForwardG"));
        Play.Run("tap xChangeControls");
        Assert.True(Play.Shown("xForwardG"));
        Play.Run("tap xSettings");
        Assert.False(Play.Shown("xChangeQuality") || Play.Shown("xSettingsText"));
        // Left with the overlay open, the next level still opens it with one tap.
        Play.Run("tap xSettings", "hold xExitSign", "release xExitSign");
        Play.Level(1);
        Play.Run("tap xSettings");
        Assert.True(Play.Shown("xChangeQuality") && Play.Shown("xSettingsText"));
        Play.Run("tap xSettings");
        Assert.False(Play.Shown("xChangeQuality"));
    }

    [Fact]
    public void Checkpoint()
    {
        Play.Start();
        Play.Level(1);
        // Checkpoint_2 stands at z 40, where its explosion plays. The score counts it as 1 of 3,
        // the checkpoint rises, and it is destroyed within one second.
        string shown = Play.Run("enter Checkpoint_2");
        Assert.Contains("Sound checkpoint", shown);
        Assert.Contains("explosionParticle plays at (0.00, 0.00, 40.00)", shown);
        Assert.Equal("1/3", Play.Get<GUIText>("Score").text);
        Assert.True(Play.Get<Transform>("Checkpoint_2").position.y > 0);
        Play.Run("wait 1");
        Assert.Null(GameObject.Find("Checkpoint_2"));
    }

    [Fact]
    public void Completion()
    {
        Play.Start();
        Play.Level(1);
        // Driving through all three checkpoints after a 1 s wait saves a time of 1 to 1.2 s and
        // rank 3. It also makes that time the whole total and sets the menu interstitial.
        Play.Run("wait 1", "enter Checkpoint_1", "enter Checkpoint_2", "enter Checkpoint_3");
        Assert.True(Play.Shown("xCongratulations"));
        Assert.Equal(1, PlayerPrefs.GetInt("iLevel1"));
        float time = PlayerPrefs.GetFloat("fTimeLevel_1");
        Assert.InRange(time, 1, 1.2f);
        Assert.Equal(3, PlayerPrefs.GetInt("fRankLevel_1"));
        Assert.Equal(time, Lanrorex_GlobalScript.fTotalTimes);
        Assert.True(Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu);
        Play.Run("hold xCongratulations");
        // Holding shows the loading text, and only the release loads the menu.
        Assert.True(Play.Shown("xLoading"));
        Assert.Contains("Menu loaded", Play.Run("release xCongratulations"));
    }

    [Fact]
    public void TippingOver()
    {
        Play.Start();
        Play.Level(1);
        // Five upright seconds are no game over. Rolled 120 degrees for 4 seconds, the car ends
        // the game, shows the banner and sets the menu interstitial.
        Play.Run("wait 5");
        Assert.False(Lanrorex_GlobalScript.bGameOver);
        Assert.Contains("Ad: banner shown", Play.Run("roll 0 120", "wait 4"));
        Assert.True(Play.Shown("xGameOver"));
        Assert.True(Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu);
        Assert.Contains("Menu loaded", Play.Run("tap xGameOver"));
    }

    [Fact]
    public void ExitSign()
    {
        Play.Start();
        Play.Level(1);
        Play.Run("hold xExitSign");
        Assert.True(Play.Shown("xExiting"));
        // Leaving at once leaves the menu interstitial off. Leaving after 16 seconds of play turns
        // it on.
        Assert.Contains("Menu loaded", Play.Run("release xExitSign"));
        Assert.False(Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu);
        Play.Level(1);
        Play.Run("wait 16", "tap xExitSign");
        Assert.True(Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu);
    }

    [Fact]
    public void LightsFaceTheCameraAndScaleWithTheAngle()
    {
        Play.Start();
        Play.Level(1);
        Transform back = Play.Get<Transform>("BackStopLightL"), front = Play.Get<Transform>("FrontLightL");
        // Each light faces the active camera. The one the camera looks at scales to about
        // 0.39..0.4, and the other to nearly 0.
        Assert.Equal(Play.Get<Transform>("FollowCamera").rotation, back.rotation);
        Assert.InRange(back.localScale.x, 0.39f, 0.4f);
        Assert.InRange(front.localScale.x, 0, 0.01f);
        Play.Run("tap xCamera");
        Assert.InRange(back.localScale.x, 0, 0.01f);
        Assert.InRange(front.localScale.x, 0.39f, 0.4f);
    }

    [Fact]
    public void Distance()
    {
        Play.Start();
        Play.Level(1);
        Assert.True(Play.Get<Renderer>("Tree").enabled);
        Assert.False(Play.Get<Renderer>("Sign").enabled);
        Renderer fence = Play.Get<Renderer>("Fence");
        Assert.True(fence.enabled);
        // Fence alpha is 1 - (d - 60) / 36, with d its distance from (0, 3, -8). For example, d =
        // 78 gives 0.5.
        Assert.Equal(1 - (Mathf.Abs(Vector3.Distance(fence.transform.position, new Vector3(0, 3, -8))) - 60) / 36, fence.material.color.a, 3);
        Play.Get<Transform>("Tree").position = new Vector3(0, 0, 100);
        Play.Get<Transform>("Fence").position = new Vector3(0, 0, 40);
        Play.Run("wait 0.02");
        // Moved to z 100 (d ≈ 108) the tree is hidden. At z 40 the fence's d ≈ 48.1 would give
        // about 1.33, so the asserted 1 shows alpha is capped.
        Assert.False(Play.Get<Renderer>("Tree").enabled);
        Assert.Equal(1, fence.material.color.a);
    }

    [Fact]
    public void CameraCollision()
    {
        Play.Start();
        Play.Level(1);
        Rigidbody camera = Play.Get<Rigidbody>("FollowCamera");
        Play.Run("hit FollowCamera");
        float parted = Time.time;
        while (!camera.isKinematic && Time.time < parted + 10) Play.Run("wait 0.02");
        // After a hit, the camera turns kinematic 3 to 4 seconds later and stays so 1 to 2
        // seconds. The extra 0.02 allows one wait step of overshoot, and the 10 s bound ends the
        // loops on failure.
        Assert.InRange(Time.time - parted, 3, 4.02f);
        float kinematic = Time.time;
        while (camera.isKinematic && Time.time < kinematic + 10) Play.Run("wait 0.02");
        Assert.InRange(Time.time - kinematic, 1, 2.02f);
    }

    [Fact]
    public void SparksAtTheImpact()
    {
        Play.Start();
        Play.Level(1);
        // One hit makes exactly one spark copy, playing at (0, 0, 1).
        Assert.Contains("CollisionEffect(Clone) plays at (0.00, 0.00, 1.00)", Play.Run("hit Car", "wait 0.1"));
        Assert.Single(Engine.Objects(), o => o.name == "CollisionEffect(Clone)");
    }

    [Fact]
    public void Scrap()
    {
        Play.Start();
        Play.Level(1);
        // Rough ground turns on skidmarks. Scrap particles play only once roughness reaches 0.4,
        // and a road surface turns skidmarks off again.
        Play.Run("ground rough 0", "wait 0.02");
        Assert.True(CarVisuals.alwaysDrawSkidmarks);
        Assert.False(Play.Get<ParticleSystem>("scrapParticleFL").isPlaying);
        Play.Run("ground rough 0.4", "wait 0.02");
        Assert.True(Play.Get<ParticleSystem>("scrapParticleFL").isPlaying);
        Play.Run("ground road", "wait 0.02");
        Assert.False(CarVisuals.alwaysDrawSkidmarks);
    }

    [Fact]
    public void ClickSound()
    {
        Play.Start();
        Play.Run("wait 0.02");
        Play.Get<Lanrorex_ClickSound>("ClickSound").playClickSound();
        // The click sound is either clip 1 or clip 2. The empty Run collects what the direct call
        // printed.
        Assert.Matches("Sound click [12]", Play.Run());
    }

    [Fact]
    public void ImageEffects()
    {
        Play.Start();
        Play.Level(1);
        RenderTexture image = Play.Get<Camera>("FollowCamera").targetTexture;
        // The follow camera draws its sepia effect every frame, so its last draw time equals the
        // current time.
        Assert.Equal("Hidden/Sepia Tone", image.lastMaterial.shader.name);
        Assert.Equal(Time.time, image.lastDrawTime);
        Play.Run("tap xCamera");
        Material twirl = Play.Get<Camera>("FixedCamera1").targetTexture.lastMaterial;
        // The fixed cameras draw a twirl: the first with angle 50, centre x 0.5 and radius y 0.3,
        // the second with radius x 0.4.
        Assert.Equal(50, twirl.GetFloat("_Angle"));
        Assert.Equal(0.5f, twirl.GetVector("_Center").x);
        Assert.Equal(0.3f, twirl.GetVector("_Radius").y);
        Play.Run("tap xCamera");
        Assert.Equal(0.4f, Play.Get<Camera>("FixedCamera2").targetTexture.lastMaterial.GetVector("_Radius").x);
    }
}
