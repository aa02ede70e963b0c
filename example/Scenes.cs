// The host's scenes: the menu (index 0) and Level_01..Level_09, made from the objects that the
// scripts look up by name, with the components and inspector values they read. No art.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Added first, so the menu is scene 0, the one Host.Start loads; the levels follow as 1 to
        // 9.
        Engine.AddScene("Menu", Menu);
        for (int n = 1; n <= 9; n++)
        {
            // A copy per pass, because every lambda would share the loop's own n and build level
            // 10 once the loop ended.
            int level = n;
            // Names run Level_01 to Level_09, which Application.LoadLevel(name) turns back into
            // these indexes.
            Engine.AddScene("Level_0" + n, () => Level(level));
        }
    }

    static void Menu()
    {
        new GameObject("GlobalScript").AddComponent<Lanrorex_GlobalScript>();
        new GameObject("AdMobPlugin").AddComponent<AdmobPluginScript>();
        // The tag lets Engine.MainCamera find it for Host.ScreenPoint. Standing at z -10, it sees
        // the strip in front of it.
        Camera camera = new GameObject("MainCamera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        new GameObject("MainGUI").AddComponent<Lanrorex_MainGUITouchAndMoveStart>().clickSounds = Clips("menu click");
        new GameObject("ClickSound").AddComponent<Lanrorex_ClickSound>().clickSounds = Clips("click 1", "click 2");

        // The strip: a level every 4 units; the padlock, the stars and the shadow stand on their level.
        for (int n = 1; n <= 9; n++)
        {
            string level = "Level_0" + n;
            // Level 1 stands at x 0 and level 9 at x 32.
            float x = 4 * (n - 1);
            Item(level, x, 1, 2, 2).AddComponent<Collider>();
            // Level_01 gets no padlock.
            if (n > 1) Item(level + "_padlock", x, 1, 0.3f, 0.25f).AddComponent<Renderer>();
            Item(level + "_stars", x, 2.5f, 1.5f, 0.5f);
            Item(level + "_shadow", x, 1, 2, 2);
        }
        Item("MoreButton", -6, -3.5f, 3, 1).AddComponent<Collider>();
        Item("MoreButton_shadow", -6, -3.5f, 3, 1).AddComponent<Renderer>();
        Item("ExitButton", 6, -3.5f, 3, 1).AddComponent<Collider>();
        Item("ExitButton_shadow", 6, -3.5f, 3, 1).AddComponent<Renderer>();

        Gui<GUITexture>("xLoading", 0.5f, 0.5f, 0.4f, 0.3f);
        Gui<GUITexture>("AdMobPlugin_AdPlace", 0.5f, 0.94f, 0.6f, 0.1f);
        Gui<GUIText>("MainScore", 0.5f, 0.15f, 0.5f, 0.05f).gameObject.AddComponent<Lanrorex_MainScore>();
        Gui<GUIText>("MainScoreShadow", 0.5f, 0.15f, 0.5f, 0.05f).gameObject.AddComponent<Lanrorex_MainScoreShadow>();
    }

    static void Level(int n)
    {
        // Prefab takes the object out of the scene list, so it is neither found by name nor
        // stepped. It only serves as the copy source handed to the collision-effect script.
        GameObject effect = Engine.Prefab("CollisionEffect");
        effect.AddComponent<ParticleSystem>();

        // The host finds the car by the name "Car" for "roll" and "enter".
        GameObject car = new GameObject("Car") { tag = "Vehicle" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        car.AddComponent<CarControl>();
        car.AddComponent<CarDamage>();
        CarCameras cameras = car.AddComponent<CarCameras>();
        car.AddComponent<CarVisuals>();
        car.AddComponent<Lanrorex_Input>().clickSounds = Clips("button click");
        car.AddComponent<Lanrorex_CollisionEffect>().CollisonEffect = effect;
        car.AddComponent<Lanrorex_ScrapEffects>();
        foreach (string side in new[] { "L", "R" })
        {
            // Left lights at x -0.7 and right at 0.7. Back lights sit 2.2 behind the car and front
            // lights 2.2 ahead, all 0.5 up.
            float x = side == "L" ? -0.7f : 0.7f;
            GameObject back = Part(car, "BackStopLight" + side, x, -2.2f, 0.4f);
            back.AddComponent<Renderer>();
            back.AddComponent<Lanrorex_BillboardBackLightsDot>();
            GameObject front = Part(car, "FrontLight" + side, x, 2.2f, 0.4f);
            front.AddComponent<Renderer>();
            front.AddComponent<Lanrorex_BillboardFrontLightsDot>();
        }
        foreach (string wheel in new[] { "RL", "RR", "FL", "FR" })
        {
            // The second letter picks the side and the first the axle, so "FL" stands at (-0.8,
            // 0.5, 1.4). playOnAwake is off, so Engine.Step does not start them on waking.
            Part(car, "scrapParticle" + wheel, wheel[1] == 'L' ? -0.8f : 0.8f, wheel[0] == 'F' ? 1.4f : -1.4f, 1).AddComponent<ParticleSystem>().playOnAwake = false;
        }

        // The follow camera behind the car; the fixed ones ahead of it and beside it.
        Camera follow = View("FollowCamera", new Vector3(0, 3, -8), 0, true);
        // Engine.MainCamera returns the first enabled camera tagged MainCamera. Only the follow
        // camera carries the tag; the fixed cameras are untagged and start disabled.
        follow.gameObject.tag = "MainCamera";
        follow.gameObject.AddComponent<Rigidbody>();
        follow.gameObject.AddComponent<Collider>();
        follow.gameObject.AddComponent<Lanrorex_CameraCollision>();
        // The effect builds its material from this shader the first time it is needed.
        follow.gameObject.AddComponent<SepiaToneEffect>().shader = Shader.Find("Hidden/Sepia Tone");
        Camera ahead = View("FixedCamera1", new Vector3(0, 3, 15), 180, false);
        ahead.gameObject.AddComponent<TwirlEffect>().shader = Shader.Find("Hidden/Twirl");
        Camera beside = View("FixedCamera2", new Vector3(12, 3, 0), 270, false);
        beside.gameObject.AddComponent<VortexEffect>().shader = Shader.Find("Hidden/Vortex");
        cameras.followCamera = follow;
        // CarCameras.Next cycles follow, then ahead, then beside, enabling only the chosen one.
        cameras.FixedCameras = new[] { ahead, beside };

        // Props at 59, 79 and 108 units from the follow camera.
        Item("Tree", 10, 0, 1, 4, 50).AddComponent<Renderer>().gameObject.AddComponent<Lanrorex_Distance>();
        Item("Fence", -10, 0, 4, 1, 70).AddComponent<Renderer>().gameObject.AddComponent<Lanrorex_DistanceWithAlpha>();
        Item("Sign", 0, 0, 2, 2, 100).AddComponent<Renderer>().gameObject.AddComponent<Lanrorex_DistanceWithBillboard>();

        Lanrorex_LevelAndCheckpoints level = new GameObject("LevelAndCheckpoints").AddComponent<Lanrorex_LevelAndCheckpoints>();
        level.iCurrentLevel = n;
        // Level n has 2 + n checkpoints and 15 seconds per checkpoint: level 1 has 3 and 45
        // seconds, level 9 has 11 and 165.
        level.iCurrentLevelMaxCheckpoints = 2 + n;
        level.fCurrentLevelMaxRankTime = 15 * (2 + n);
        new GameObject("explosionParticle").AddComponent<ParticleSystem>().playOnAwake = false;
        for (int k = 1; k <= 2 + n; k++)
        {
            // Checkpoint k stands 20k units down the track, so level 1's are at 20, 40 and 60.
            GameObject checkpoint = Item("Checkpoint_" + k, 0, 0, 4, 4, 20 * k);
            checkpoint.AddComponent<Collider>();
            checkpoint.AddComponent<Lanrorex_CheckpointEffect>().collisionClips = Clips("checkpoint");
        }
        Gui<GUIText>("Score", 0.5f, 0.95f, 0.2f, 0.05f).gameObject.AddComponent<Lanrorex_Score>();
        Gui<GUIText>("ScoreShadow", 0.5f, 0.95f, 0.2f, 0.05f).gameObject.AddComponent<Lanrorex_ScoreShadow>();

        // The buttons: the button set along the bottom, the tilt set over it, the others at the top.
        Gui<GUITexture>("xLeft", 0.08f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xRight", 0.22f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xRepair", 0.4f, 0.15f, 0.1f, 0.15f);
        Gui<GUITexture>("xHandBrake", 0.62f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xBack", 0.76f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xForward", 0.9f, 0.15f, 0.12f, 0.2f);
        // Each tilt-set button shares its spot with a button-set one (xHandBrakeG with xHandBrake,
        // and so on), so tapping either gives the host the same point.
        Gui<GUITexture>("xGyroResetG", 0.1f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xHandBrakeG", 0.62f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xBackG", 0.76f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xForwardG", 0.9f, 0.15f, 0.12f, 0.2f);
        Gui<GUITexture>("xExitSign", 0.06f, 0.9f, 0.08f, 0.12f);
        Gui<GUITexture>("xSettings", 0.84f, 0.9f, 0.08f, 0.12f);
        Gui<GUITexture>("xCamera", 0.94f, 0.9f, 0.08f, 0.12f);
        Gui<GUITexture>("xChangeQuality", 0.5f, 0.62f, 0.25f, 0.1f);
        Gui<GUITexture>("xChangeControls", 0.5f, 0.48f, 0.25f, 0.1f);
        // All four windows share the center of the screen.
        foreach (string window in new[] { "xGameOver", "xCongratulations", "xLoading", "xExiting" }) Gui<GUITexture>(window, 0.5f, 0.5f, 0.4f, 0.3f);
        Label("xRepairingText", 0.8f, "Repairing");
        Label("xGyroReset1Text", 0.75f, "Gyroscope reset");
        Label("xGyroReset2Text", 0.7f, "Hold the phone as you drive");
        Label("xSettingsText", 0.75f, "Settings");
        Label("xShadowsText", 0.68f, "Shadows");
        Label("xOFFText", 0.68f, "OFF");
        Label("xLQText", 0.68f, "LQ");
        Label("xMQText", 0.68f, "MQ");
        Label("xHQText", 0.68f, "HQ");
        Label("xGyroscopeText", 0.54f, "Controls: tilt");
        Label("xButtonsText", 0.54f, "Controls: buttons");
    }

    // A scene object at (x, y, z), its scale (width, height, 1).
    static GameObject Item(string name, float x, float y, float width, float height, float z = 0)
    {
        GameObject item = new GameObject(name);
        item.transform.position = new Vector3(x, y, z);
        // Depth scale is always 1.
        item.transform.localScale = new Vector3(width, height, 1);
        return item;
    }

    // A part of the car, placed in the car's own space: setting the parent keeps the local values.
    static GameObject Part(GameObject parent, string name, float x, float z, float size)
    {
        GameObject part = Item(name, x, 0.5f, size, size, z);
        part.transform.parent = parent.transform;
        return part;
    }

    static Camera View(string name, Vector3 position, float yaw, bool enabled)
    {
        Camera camera = new GameObject(name).AddComponent<Camera>();
        camera.transform.position = position;
        // Each camera pitches down 10 degrees. Yaw 180 faces back toward the car from ahead, and
        // 270 faces it from its right.
        camera.transform.rotation = Quaternion.Euler(10, yaw, 0);
        camera.enabled = enabled;
        return camera;
    }

    // A GUI element: position in viewport units, size as a share of the screen.
    static T Gui<T>(string name, float x, float y, float width, float height) where T : GUIElement, new()
    {
        T element = new GameObject(name).AddComponent<T>();
        element.transform.position = new Vector3(x, y, 0);
        element.transform.localScale = new Vector3(width, height, 1);
        return element;
    }

    /// <summary>
    /// Labels are centered across the screen, 0.3 wide.
    /// </summary>
    static void Label(string name, float y, string text) => Gui<GUIText>(name, 0.5f, y, 0.3f, 0.05f).text = text;

    /// <summary>
    /// Each clip carries only its name.
    /// </summary>
    static AudioClip[] Clips(params string[] names) => System.Array.ConvertAll(names, name => new AudioClip { name = name });
}
