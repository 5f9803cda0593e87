/*
 * Build assembles the whole scene in one pass: the managers on the GameManager object, the camera,
 * the robot, thirty stages, the parallax backgrounds and the canvas. It sets each script's fields
 * either directly or by reflection on names such as level7 or mountain2. Make creates an object
 * under an optional parent, at a local position, with the listed components. Prefab does the same,
 * then passes the object to Host.MakePrefab, so it stays outside the scene until something
 * instantiates it. Fill and Stage create one child per public field of a script and assign it, so
 * a field added to those scripts gets an object here. The two stone dust prefabs are made once in
 * Build and shared with Stage and the DayNight controller.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene as the engine would load it: the objects that the scripts look up by
/// name, their components, and the inspector fields filled. Bodies and sprites are blank
/// placeholders.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Each stage prefab sits at its stage's camera x, as LevelManager places the camera.
    /// </summary>
    static readonly float[] stageX = { 50, 137, 225, 300, 393, 475, 560, 646, 727, 813, 897, 974, 1061, 1143, 1229, 1313, 1401, 1488, 1578, 1661, 1754, 1841, 1925, 2012, 2099, 2186, 2272, 2357, 2445, 2531 };

    /// <summary>
    /// These are PanelManager field names, set by reflection in BuildCanvas. Each object is named
    /// by capitalising the first letter, so homePanel becomes HomePanel; storyPanel becomes
    /// Story1BeginPanel instead.
    /// </summary>
    static readonly string[] panelNames = { "homePanel", "settingsPanel", "achievementPanel", "cAchievementPanel", "selectLevelPanel", "congratsPanel", "gameOverPanel", "levelCompletedPanel", "energyPanel", "languagePanel", "tipPanel", "alertMessagePanel", "storyPanel" };

    public static void Build()
    {
        // First, so that its Awake picks the language before anything reads a string.
        GameObject gm = Make("GameManager", null);
        GameManager gameManager = gm.AddComponent<GameManager>();
        gameManager.ScoreMngr = gm.AddComponent<ScoreManager>();
        gameManager.SocialMngr = gm.AddComponent<SocialManager>();
        gameManager.SocialMngr.storeUrl = "market://details?id=com.example.runner";
        gameManager.SocialMngr.shareUrl = "https://twitter.com/intent/tweet?text=";
        gameManager.SocialMngr.leaderboardId = "total_score";
        gameManager.AdsMngr = gm.AddComponent<AdsManager>();
        // GameManager.CheckEarthQuake instantiates the earthQuake prefab only when
        // PlayingLevelNumber is one of these stages.
        gameManager.earthQuakeLevelNumbers = new[] { 12, 19, 26 };
        gameManager.earthQuake = Prefab("EarthQuake", typeof(EarthQuakeController), typeof(AudioSource));

        // Camera.main returns only an enabled camera on an active scene object tagged MainCamera,
        // so the tag set next is what lets GameManager and SkyController reach this camera.
        GameObject camera = Make("Main Camera", null, 0f, 0f, typeof(Camera), typeof(MainCameraController));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(16f, 0f, -10f);
        Make("DustParticle", camera, 0f, -3f, typeof(ParticleSystem));

        GameObject robot = Make("Robot", null, 0f, -2f, typeof(Rigidbody2D), typeof(Collider2D), typeof(RobotController));
        robot.tag = "Robot";
        Make("Character", robot, 0f, 0f, typeof(SpriteRenderer));
        Make("RobotDustParticleSystem", robot, -0.5f, -0.5f, typeof(ParticleSystem));

        // Each dust is a prefab, with DestroyerByTime seconds of 1 and 0.5. They are passed to
        // stage 20's stones, stage 9's stones and the DayNight controller.
        GameObject stoneDust = Prefab("StoneDust", typeof(ParticleSystem), typeof(DestroyerByTime));
        stoneDust.GetComponent<DestroyerByTime>().seconds = 1f;
        GameObject stoneDustSmall = Prefab("StoneDustSmall", typeof(ParticleSystem), typeof(DestroyerByTime));
        stoneDustSmall.GetComponent<DestroyerByTime>().seconds = 0.5f;

        LevelManager levelManager = Make("Levels", null).AddComponent<LevelManager>();
        levelManager.robot = robot;
        for (int n = 1; n <= 30; n++)
        {
            // LevelManager needs a public field named level1 through level30. A missing name makes
            // GetField return null, and the SetValue call then throws.
            typeof(LevelManager).GetField("level" + n).SetValue(levelManager, Stage(n, stoneDust, stoneDustSmall));
        }
        levelManager.levelComingSoon = Prefab("LevelComingSoon");
        // This sits past the last stage, whose x is 2531.
        levelManager.levelComingSoon.transform.position = new Vector2(2700f, 0f);
        levelManager.story1Begin = Story1Begin();
        levelManager.story1End = Story1End();

        Make("Sky", null, 16f, 2f, typeof(SpriteRenderer), typeof(SkyController));
        Make("FrontBottom", null, 0f, -5f, typeof(SpriteRenderer));
        DayNightController dayNight = Make("DayNight", null).AddComponent<DayNightController>();
        for (int i = 1; i <= 3; i++)
        {
            // Per pass: moveSpeed is 8 / 2^(i-1), giving 8, 4 and 2, and the mountain y is 1 - i,
            // giving 0, -1 and -2. The farther layers sit lower and move more slowly.
            MountainManager mountains = Make("Mountain" + i + "Manager", null).AddComponent<MountainManager>();
            mountains.mountain = Prefab("Mountain" + i, typeof(SpriteRenderer));
            mountains.mountain.transform.position = new Vector2(0f, 1f - i);
            mountains.moveSpeed = 8f / (1 << (i - 1));
            mountains.spriteWidth = 20.48f;
            // DayNightController must have public fields mountain1 to mountain3, matched by name.
            typeof(DayNightController).GetField("mountain" + i).SetValue(dayNight, mountains.mountain);

            // The manager type is found by name in the assembly of Lava1Manager. Make adds it, and
            // its lava{i} field gets a prefab at y -6, -7 or -8.
            Type lavaManager = typeof(Lava1Manager).Assembly.GetType("Lava" + i + "Manager");
            GameObject lava = Prefab("Lava" + i, typeof(SpriteRenderer));
            lava.transform.position = new Vector2(0f, -5f - i);
            lavaManager.GetField("lava" + i).SetValue(Make("Lava" + i + "Manager", null, 0f, 0f, lavaManager).GetComponent(lavaManager), lava);
        }
        dayNight.groundBackBottom = Prefab("GroundBackBottom", typeof(SpriteRenderer));
        dayNight.groundBackTop = Prefab("GroundBackTop", typeof(SpriteRenderer));
        dayNight.stoneDustPS = stoneDust;
        dayNight.stoneDustSmallPS = stoneDustSmall;

        // Last, so the canvas can hand PanelMngr, EnergyCtrl and AlertMsgCtrl to the manager
        // created first.
        BuildCanvas(gameManager);
    }

    static void BuildCanvas(GameManager gameManager)
    {
        GameObject canvas = Make("Canvas", null, 0f, 0f, typeof(AudioSource));
        PanelManager panels = canvas.AddComponent<PanelManager>();
        gameManager.PanelMngr = panels;

        GameObject bar = Make("EnergyBar", canvas);
        EnergyController energy = bar.AddComponent<EnergyController>();
        gameManager.EnergyCtrl = energy;
        energy.energyProgress = Make("EnergyProgress", bar).AddComponent<RectTransform>();
        energy.energyText = Make("EnergyText", bar, 0f, 0f, typeof(Text)).GetComponent<Text>();
        energy.energyTimeText = Make("EnergyTimeText", bar, 0f, 0f, typeof(Text)).GetComponent<Text>();
        energy.energyVideoAnim = Prefab("EnergyVideoAnim", typeof(DestroyerByTime));
        energy.energyFullAnim = Prefab("EnergyFullAnim", typeof(DestroyerByTime));
        energy.energyUnlimitedAnim = Prefab("EnergyUnlimitedAnim", typeof(DestroyerByTime));
        // All three energy animations remove themselves after one second.
        foreach (GameObject anim in new[] { energy.energyVideoAnim, energy.energyFullAnim, energy.energyUnlimitedAnim })
        {
            anim.GetComponent<DestroyerByTime>().seconds = 1f;
        }

        GameObject number = Make("LevelNumber", canvas);
        LevelNumberController numberController = number.AddComponent<LevelNumberController>();
        numberController.levelNumberText = Make("LevelNumberText", number, 0f, 0f, typeof(Text)).GetComponent<Text>();
        numberController.mark = Make("Mark", number);
        numberController.mark.SetActive(false);

        foreach (string field in panelNames)
        {
            string name = field == "storyPanel" ? "Story1BeginPanel" : char.ToUpper(field[0]) + field.Substring(1);
            GameObject panel = Make(name, canvas, 0f, 0f, typeof(Animator));
            // Only the home panel starts active; the others stay hidden until PanelManager shows
            // them.
            panel.SetActive(field == "homePanel");
            typeof(PanelManager).GetField(field).SetValue(panels, panel);
        }

        LevelCompleteController complete = panels.levelCompletedPanel.AddComponent<LevelCompleteController>();
        // Fill makes a child for each public object field of LevelCompleteController.
        Fill(complete, panels.levelCompletedPanel);

        CongratsController congrats = panels.congratsPanel.AddComponent<CongratsController>();
        congrats.totalScoreText = Make("TotalScoreText", panels.congratsPanel, 0f, 0f, typeof(Text)).GetComponent<Text>();
        // The fireworks prefab has a multiplier of 2, destroys itself after 3 seconds, and carries
        // a Burst particle child.
        congrats.fireworks = Prefab("Fireworks", typeof(UnityStandardAssets.Effects.ParticleSystemMultiplier), typeof(DestroyerByTime));
        congrats.fireworks.GetComponent<UnityStandardAssets.Effects.ParticleSystemMultiplier>().multiplier = 2f;
        congrats.fireworks.GetComponent<DestroyerByTime>().seconds = 3f;
        Make("Burst", congrats.fireworks, 0f, 0f, typeof(ParticleSystem));

        GameObject select = panels.selectLevelPanel;
        select.AddComponent<LevelSelecter>().sSnapRect = select.AddComponent<ScrollSnapRect>();
        GameObject pages = Make("Pages", select);
        Sprite star = new Sprite();
        // Makes 31 buttons numbered 1 to 31. Each starts non-interactable with its image off, and
        // all of them share one star sprite.
        for (int n = 1; n <= 31; n++)
        {
            GameObject button = Make("LevelButton" + n, pages, 0f, 0f, typeof(Button), typeof(Image));
            button.GetComponent<Button>().interactable = false;
            button.GetComponent<Image>().enabled = false;
            LevelButton levelButton = button.AddComponent<LevelButton>();
            levelButton.levelNumber = n;
            levelButton.starSprite = star;
            // Fill must run before the loop below, which reads the children it creates.
            Fill(levelButton, button);
            // Hides the children that show an unlocked stage: the plain object fields directly,
            // and the component fields through their gameObject.
            foreach (GameObject unlocked in new[] { levelButton.levelImage, levelButton.levelNumberText, levelButton.scoreLabel, levelButton.scoreText.gameObject, levelButton.star1.gameObject, levelButton.star2.gameObject, levelButton.star3.gameObject })
            {
                unlocked.SetActive(false);
            }
        }

        GameObject energyPanel = panels.energyPanel;
        energyPanel.AddComponent<EnergyPanelManager>();
        EnergyStatus status = energyPanel.AddComponent<EnergyStatus>();
        status.energyProgress = Make("EnergyProgress", energyPanel).AddComponent<RectTransform>();
        status.energyText = Make("EnergyText", energyPanel, 0f, 0f, typeof(Text)).GetComponent<Text>();

        AlertMessageController alert = panels.alertMessagePanel.AddComponent<AlertMessageController>();
        gameManager.AlertMsgCtrl = alert;
        alert.rateUsMsg = Make("RateUsMsg", panels.alertMessagePanel, 0f, 0f, typeof(Text));
        alert.rateUsMsg.GetComponent<Text>().text = "Enjoying the game? Rate us!";
        // Stays hidden until AlertMessageController.ShowRateUsMsg activates it and opens the alert
        // panel.
        alert.rateUsMsg.SetActive(false);

        panels.storyPanel.AddComponent<Story1PanelController>();
    }

    /// <summary>
    /// A stage at its camera x, with ground to colour and its own stage controller, whose bodies
    /// wait, kinematic, 40 units and more ahead of the robot's start.
    /// </summary>
    static GameObject Stage(int n, GameObject stoneDust, GameObject stoneDustSmall)
    {
        GameObject stage = Prefab("Level" + n);
        // For example, n = 1 puts the stage at x 50.
        stage.transform.position = new Vector2(stageX[n - 1], 0f);
        GameObject lands = Make("Lands", stage, 0f, -3f);
        lands.tag = "Lands";
        Make("Land1", lands, 0f, 0f, typeof(SpriteRenderer));
        // With Lands at local y -3, Land2 of stage 1 ends up at world (70, -3).
        Make("Land2", lands, 20f, 0f, typeof(SpriteRenderer));

        Type controllerType = typeof(GameManager).Assembly.GetType("Level" + n + "Controller");
        // Stages without a Level{n}Controller type get ground only.
        if (controllerType == null) return stage;
        Component controller = stage.AddComponent(controllerType);
        // Every public field of the controller gets a body, at x 40, 42, 44 and so on, in
        // GetFields order. The fields must therefore accept a GameObject.
        float x = 40f;
        foreach (FieldInfo field in controllerType.GetFields())
        {
            GameObject body = Make(field.Name, stage, x, 0f, typeof(Rigidbody2D));
            // The host does not apply forces to kinematic bodies. With zero velocity, each body
            // stays where it is placed until a script changes it.
            body.GetComponent<Rigidbody2D>().isKinematic = true;
            field.SetValue(controller, body);
            x += 2f;
            // On stage 20, every body becomes a stone with a sound source, a hidden Crack, an Edge
            // and the shared stone dust.
            if (n == 20)
            {
                Level20StoneController stone = body.AddComponent<Level20StoneController>();
                body.AddComponent<AudioSource>();
                stone.crack = Make("Crack", body);
                stone.crack.SetActive(false);
                stone.edge = Make("Edge", body);
                stone.dust = stoneDust;
            }
            // On stage 9, only fields whose names start with stone get a StoneController, which
            // uses the small dust and a scaleX of -1.
            if (n == 9 && field.Name.StartsWith("stone"))
            {
                StoneController stone = body.AddComponent<StoneController>();
                stone.particle = stoneDustSmall;
                stone.scaleX = -1f;
            }
        }
        if (n == 30)
        {
            // StartTime sits at x 38, just before the first body at 40. The cast holds because n
            // is 30 and the early return rules out a missing controller type.
            Make("StartTime", stage, 38f, 0f, typeof(Level30StartTime)).GetComponent<Level30StartTime>().level30Controller = (Level30Controller)controller;
            Make("Meteor", stage, 60f, 8f, typeof(Rigidbody2D), typeof(MeteorController));
        }
        return stage;
    }

    static GameObject Story1Begin()
    {
        GameObject story = Prefab("Story1Begin", typeof(AudioSource));
        // This is the same x, 40, at which Stage places the first body.
        story.transform.position = new Vector2(40f, -2f);
        Story1BeginController controller = story.AddComponent<Story1BeginController>();
        controller.robotAlert = Make("RobotAlert", story);
        controller.robotAlert.SetActive(false);
        controller.robotWakeUp = new AudioClip();
        controller.robotSignal = new AudioClip();
        return story;
    }

    /// <summary>
    /// The ending: the broken station 20 units into it, and the repair effects, hidden until
    /// their turn.
    /// </summary>
    static GameObject Story1End()
    {
        GameObject story = Prefab("Story1End");
        story.transform.position = new Vector2(2640f, 0f);
        Story1EndController controller = story.AddComponent<Story1EndController>();
        // StopPoint sits 2 units before the station, which is moved to x 20 below.
        Make("StopPoint", story, 18f, 0f);
        Fill(controller, story);
        controller.stationError.transform.localPosition = new Vector2(20f, 0f);
        // alertAudioSource is the child AudioSource that Fill created. It starts silent.
        controller.alertAudioSource.volume = 0f;
        foreach (GameObject hidden in new[] { controller.robotFixLight, controller.robotFixLightCircle1, controller.redLine, controller.stationFixedLight, controller.greenLights, controller.threeGreenLights })
        {
            hidden.SetActive(false);
        }
        // These lights are made after Fill, so they are extra children beyond the fields. They are
        // hidden along with their parents.
        for (int i = 1; i <= 3; i++) Make("StationFixedLightCircle" + i, controller.stationFixedLight);
        for (int i = 1; i <= 5; i++) Make("GreenLight" + i, controller.greenLights);
        return story;
    }

    /// <summary>
    /// Fills each public object field of the component with a new child named after it, carrying
    /// the component that the field's type asks for.
    /// </summary>
    static void Fill(Component component, GameObject parent)
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                // A GameObject field's child gets Animator, AudioSource and Image, so whichever of
                // these the script looks up is there.
                GameObject child = Make(field.Name, parent, 0f, 0f, typeof(Animator), typeof(AudioSource), typeof(Image));
                field.SetValue(component, child);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(Component))
            {
                // Fields typed as a concrete component get a child with that component. Plain
                // Component fields and non-object fields are left unset.
                GameObject child = Make(field.Name, parent, 0f, 0f, field.FieldType);
                field.SetValue(component, child.GetComponent(field.FieldType));
            }
        }
    }

    static GameObject Make(string name, GameObject parent, float x = 0f, float y = 0f, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // The position is local to the parent, so nested offsets add up.
        go.transform.localPosition = new Vector2(x, y);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        // A marked prefab is not found, updated or woken. Instantiate copies it into the scene.
        return Host.MakePrefab(Make(name, null, 0f, 0f, components));
    }
}
