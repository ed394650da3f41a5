/*
 * Builds the two scenes in code for the engine's build list, filling the scripts' inspector fields
 * and creating their objects. Register puts Level1 at index 0 and MainMenu at index 1. Each
 * builder runs inside an engine load, after the old scene's objects have been dropped. It clears
 * the Buttons list, because the engine does not, and then registers every button with the script,
 * method and argument its click invokes. Commands.Click searches that list, and Commands.Touch
 * uses the Player collider, which only Level1 sets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list and the two scenes' objects, built in code as the scene files would hold them.
/// Each button is listed with the script method its OnClick calls.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One entry per button made through Btn; arg is null for parameterless handlers and the level
    /// number for level buttons.
    /// </summary>
    public static readonly List<(Button button, MonoBehaviour target, string method, int? arg)> Buttons = new List<(Button, MonoBehaviour, string, int?)>();
    /// <summary>
    /// Collider passed as the other collider in trigger messages; null in the menu, so trigger
    /// commands report no trigger there.
    /// </summary>
    public static Collider Player;

    /// <summary>Build index 1 is the main menu (home() loads index 1); the gameplay scene is "Level1".</summary>
    public static void Register()
    {
        // Registration order fixes the indexes: Level1 is 0 and MainMenu is 1.
        Engine.SetBuildList(("Level1", Level1), ("MainMenu", MainMenu));
    }

    /// <summary>
    /// Parenting comes before SetActive. Objects left inactive get no Awake or OnEnable until later
    /// activated. Active ones get them from the engine only after the whole builder has returned.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.parent = parent.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Each button sits on its own child object named as given; names may repeat, such as "Close"
    /// twice in the menu, since clicks are matched by method and argument, not by name.
    /// </summary>
    static Button Btn(GameObject parent, string name, MonoBehaviour target, string method, int? arg = null)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        Buttons.Add((button, target, method, arg));
        return button;
    }

    static Text Label(GameObject gameObject, string text)
    {
        var label = gameObject.AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Looping matters to show, since in this setup a looping source stays playing after Play,
    /// while a one-shot source is over at once.
    /// </summary>
    static AudioSource Sound(GameObject parent, string name, bool loop = false)
    {
        var source = Obj(name, parent).AddComponent<AudioSource>();
        source.loop = loop;
        return source;
    }

    static void MainMenu()
    {
        Buttons.Clear();
        Player = null;
        // The menu script gets the sound manager, the screens and the buttons through its fields,
        // all assigned before any of its messages run.
        var menu = Obj("Menu").AddComponent<Menus_Script_Handler>();
        var sound = Obj("SoundManager").AddComponent<soundManagerGamePlay>();
        sound.MainMenuMusic = Sound(sound.gameObject, "MainMenuMusic", true);
        sound.SelectionScreenMusic = Sound(sound.gameObject, "SelectionScreenMusic", true);
        sound.ButtonClickedSound = Sound(sound.gameObject, "ButtonClick");
        menu.soundManagerGamePlayhandler = sound;

        menu.main_menu_screen = Obj("MainMenu");
        Btn(menu.main_menu_screen, "Play", menu, "playButton");
        menu.RemoveAdsButton = Btn(menu.main_menu_screen, "RemoveAds", menu, "RemoveAdsButtonPressed").gameObject;
        Btn(menu.main_menu_screen, "Settings", menu, "SettingClicked");
        Btn(menu.main_menu_screen, "AboutUs", menu, "AboutUsClicked");
        Btn(menu.main_menu_screen, "RateUs", menu, "rateUSButton");

        // The level selection and all the panels below start inactive; only the main menu screen
        // is shown first.
        menu.level_selection = Obj("LevelSelection", null, false);
        // Twenty-six levels, with button i calling PlayLevel(i + 1), so "click PlayLevel 1" is the
        // first. Each starts locked and has a Lock image and a WatchVideo button with the same
        // number. The WatchVideo button carries an Image, so it is clickable only while that image
        // is enabled.
        menu.level = new GameObject[26];
        for (int i = 0; i < menu.level.Length; i++)
        {
            var level = Btn(menu.level_selection, "Level" + (i + 1), menu, "PlayLevel", i + 1);
            level.interactable = false;
            Obj("Lock", level.gameObject).AddComponent<Image>();
            Btn(level.gameObject, "WatchVideo", menu, "WatchVideoClicked", i + 1).gameObject.AddComponent<Image>();
            menu.level[i] = level.gameObject;
        }
        menu.unlockAllButton = Btn(menu.level_selection, "UnlockAll", menu, "UnlockAllButtonPressed").gameObject;
        Btn(menu.level_selection, "Back", menu, "backButton");

        menu.loadingScreenObject = Obj("Loading", null, false);
        Label(menu.loadingScreenObject, "Loading...");
        menu.Setting = Obj("SettingsPanel", null, false);
        Btn(menu.Setting, "Close", menu, "SettingClickedOff");
        Btn(menu.Setting, "PrivacyPolicy", menu, "PolicyButton");
        menu.aboutus = Obj("AboutUsPanel", null, false);
        Btn(menu.aboutus, "Close", menu, "AboutUsOff");
        menu.RateusDialoge = Obj("RateUsDialog", null, false);
        menu.videoNotAvailable = Obj("VideoNotAvailable", null, false);
        Label(menu.videoNotAvailable, "Video not available");
    }

    /// <summary>
    /// Inactive vehicle with a rigidbody and car controller; child 0 is Body, child 1 is Wheel,
    /// then Part2 to Part7, eight children in all.
    /// </summary>
    static GameObject Vehicle(string name)
    {
        var vehicle = Obj(name, null, false);
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<RCC_CarControllerV3>();
        Obj("Body", vehicle);
        Obj("Wheel", vehicle);
        for (int i = 2; i < 8; i++) Obj("Part" + i, vehicle);
        return vehicle;
    }

    /// <summary>
    /// The trailing strings come in pairs of button name and method; an odd count would index past
    /// the end of the array on the last pair.
    /// </summary>
    static GameObject Dialog(string name, Gameplay_Script_Handler handler, params string[] buttons)
    {
        var dialog = Obj(name, null, false);
        for (int i = 0; i < buttons.Length; i += 2) Btn(dialog, buttons[i], handler, buttons[i + 1]);
        return dialog;
    }

    /// <summary>
    /// Player is not cleared here but reassigned at the end, once the player object exists.
    /// </summary>
    static void Level1()
    {
        Buttons.Clear();
        var gamePlay = Obj("GamePlay");
        var handler = gamePlay.AddComponent<Gameplay_Script_Handler>();
        // The timer is created stopped at 120 seconds with mm_ss set; its text label is attached
        // below.
        var timer = gamePlay.AddComponent<TimeScript>();
        timer.mm_ss = true;
        timer.Stop = true;
        timer.TimerVal = 120;

        var hud = Obj("HUD");
        timer.TimerText = Label(Obj("TimerText", hud), "");
        // The four HUD buttons are kept by the handler and also handed to every level as
        // GpButtons, with the fourth doubling as the reset button.
        handler.gp_1 = Btn(hud, "PauseButton", handler, "pause_game_play").gameObject;
        handler.gp_2 = Btn(hud, "CameraButton", handler, "change_camera_prespective").gameObject;
        handler.gp_3 = Btn(hud, "HornButton", handler, "HornSoundClicked").gameObject;
        handler.gp_4 = Btn(hud, "ResetButton", handler, "ResetJeep").gameObject;
        var carControls = Obj("CarControls", hud, false);
        var heliControls = Obj("HeliControls", hud, false);

        // The objective message label sits under a Panel child, separate from the fixed
        // "Objective" title.
        handler.objective_dailoug = Obj("ObjectiveDialog", null, false);
        Label(Obj("Title", handler.objective_dailoug), "Objective");
        Label(Obj("Message", Obj("Panel", handler.objective_dailoug)), "");
        Btn(handler.objective_dailoug, "Ok", handler, "Ok_dailoug_pressed");
        // Several dialogs register the same methods, such as restart_game_play and home; which one
        // a click reaches depends on which dialog is active.
        handler.pause_dailoug = Dialog("PauseDialog", handler, "Resume", "resume_game_play", "Settings", "resume_on_settings",
            "Restart", "restart_game_play", "Home", "home");
        handler.level_fail = Dialog("LevelFailDialog", handler, "Restart", "restart_game_play", "Home", "home");
        handler.level_complete = Dialog("LevelCompleteDialog", handler, "Next", "next_button_pressed", "Restart", "restart_game_play", "Home", "home");
        handler.RateUsDialogue = Dialog("RateUsDialog", handler, "RateUs", "RateUsClicked", "NotNow", "NotNowClicked");

        // Three cameras, each with a listener; only the first starts active and the handler is
        // told all three are used.
        GameObject[] cameras = { Obj("MainCamera1"), Obj("MainCamera2", null, false), Obj("MainCamera3", null, false) };
        foreach (var camera in cameras)
        {
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioListener>();
        }
        handler.main_camera = cameras[0];
        handler.second_camera = cameras[1];
        handler.third_camera = cameras[2];
        handler.totalCamerasUsed_MainCameras = 3;
        handler.camPos = Obj("CamPos");
        handler.LevelProps = new[] { Obj("Props1"), Obj("Props2"), Obj("Props3") };

        var sound = Obj("SoundManager").AddComponent<soundManagerGamePlay>();
        sound.GamePlaySound = Sound(sound.gameObject, "GamePlaySound", true);
        sound.ButtonClickedSound = Sound(sound.gameObject, "ButtonClick");
        sound.LevelFailSound = Sound(sound.gameObject, "LevelFail");
        sound.LevelCompleteSound = Sound(sound.gameObject, "LevelComplete");
        handler.soundManagerGamePlayHandler = sound;
        // The horn source is a root object, not a child of the SoundManager.
        handler.HornSound = Sound(null, "Horn");

        // The sun starts at intensity 0.5 and 30 degrees about x; show prints both, so changes
        // made by the light timer can be followed.
        var sun = Obj("Sun");
        sun.AddComponent<Light>().intensity = 0.5f;
        sun.transform.eulerAngles = new Vector3(30, 0, 0);
        handler.lts = sun.AddComponent<LevelTimer_System>();
        handler.lts.directionalLight = sun;
        handler.lts.directionalLight_Rotation_TimingLevel = 2;
        handler.lts.dividingFactor = 0.1f;
        handler.lts.factor_ForIntensity = 0.002f;
        handler.skyboxrotation = true;

        // Five vehicles in a fixed order shared by every level; index 1 is also each level's jeep,
        // and only the truck at index 0 is made kinematic.
        GameObject[] vehicles = { Vehicle("Truck"), Vehicle("Jeep"), Vehicle("TrailerTruck"), Vehicle("Tank"), Vehicle("MissileTruck") };
        handler.Truck = vehicles[0];
        handler.Truck.GetComponent<Rigidbody>().isKinematic = true;
        // GetChild(0) and GetChild(1) rely on Vehicle creating Body before Wheel.
        var truckBody = vehicles[0].transform.GetChild(0).gameObject;
        // The body has five materials, the last named SideBar, and three colour materials for the
        // side-bar script.
        truckBody.AddComponent<Renderer>().materials = new[] { new Material("Metal"), new Material("Glass"), new Material("Tyre"), new Material("Chrome"), new Material("SideBar") };
        truckBody.AddComponent<SideBarColorChange>().colors = new[] { new Material("Green"), new Material("Sand"), new Material("Camo") };
        var wheel = vehicles[0].transform.GetChild(1).gameObject;
        wheel.AddComponent<TireRotation>().Wheel = wheel.AddComponent<WheelCollider>();

        // The follow camera's rig starts inactive; its Camera, under a Pivot, is tagged
        // MainCamera, but a tag lookup only finds it once the rig is active.
        var rccCamera = Obj("RCCCamera", null, false);
        rccCamera.AddComponent<RCC_Camera>();
        var followCamera = Obj("Camera", Obj("Pivot", rccCamera));
        followCamera.tag = "MainCamera";
        followCamera.AddComponent<Camera>();

        var truckSpawn = Obj("TruckSpawn").transform;
        var trailerTruckSpawn = Obj("TrailerTruckSpawn").transform;
        // Fixed spawn points: the trailer truck at (40, 0, 60) and the helicopter at (40, 20,
        // 120); the truck spawn stays at the origin.
        trailerTruckSpawn.position = new Vector3(40, 0, 60);
        var heliSpawn = Obj("HelicopterSpawnPos");
        heliSpawn.transform.position = new Vector3(40, 20, 120);
        var dummyTruck = Obj("DummyTruck");
        var dummyHeli = Obj("DummyHeli");
        var heliData = Obj("HelicopterData", null, false);
        var heliModel = Obj("HeliModel", heliData);
        var helicopter = Obj("Helicopter", heliData);
        Obj("HeliCamera", helicopter, false);
        var arrow = Obj("Arrow").AddComponent<Arrowm>();
        var heliArrow = Obj("HeliArrow").AddComponent<LookAtTargetController>();

        // Twenty-seven slots with index 0 left empty, so totalLevels[n] is level n for n from 1 to
        // 26.
        handler.totalLevels = new GameObject[27];
        for (int n = 1; n <= 26; n++)
        {
            var level = Obj("Level" + n, null, false);
            var architecture = level.AddComponent<LevelsArchitecture>();
            architecture.timerval = 120;
            architecture.cutSceneDelay = 5;
            architecture.middleparking = "Well done! Now drive on to the next parking.";
            architecture.vehicle = vehicles;
            architecture.jeep = vehicles[1];
            architecture.DummyTruck = dummyTruck;
            architecture.DummyHeli = dummyHeli;
            architecture.HelicopterData = heliData;
            architecture.HeliModal = heliModel;
            architecture.Helicopter = helicopter;
            architecture.HelicopterSpawnPos = heliSpawn;
            architecture.Helicontrol = heliControls;
            architecture.Rcccontrol = carControls;
            architecture.HeliArrow = heliArrow.gameObject;
            architecture.arrow = arrow.gameObject;
            architecture.GamePlayScript = gamePlay;
            architecture.GpButtons = new[] { handler.gp_1, handler.gp_2, handler.gp_3, handler.gp_4 };
            architecture.resetButton = handler.gp_4;
            architecture.RcMainCam = rccCamera;
            architecture.truckspawn = truckSpawn;
            architecture.trailertruckspawn = trailerTruckSpawn;
            // Two inactive parking zones per level at local (0, 0, 100) and (50, 0, 100); only the
            // second is marked last, and each has an inactive bar at fill 0.
            architecture.ParkingObjects = new GameObject[2];
            for (int z = 0; z < 2; z++)
            {
                var zone = Obj("Parking" + (z + 1), level, false);
                zone.transform.localPosition = new Vector3(50 * z, 0, 100);
                var parking = zone.AddComponent<Parking>();
                parking.last = z == 1;
                parking.ParkingBar = Obj("ParkingBar", zone, false);
                parking.ParkingBar.AddComponent<Image>().fillAmount = 0;
                architecture.ParkingObjects[z] = zone;
            }
            // Levels 1, 2, 3 and 25 alone get a CutScene child, which is active, and an inactive
            // SceneStart; the other levels leave both fields unset.
            if (n == 1 || n == 2 || n == 3 || n == 25)
            {
                architecture.cutScene = Obj("CutScene", level);
                architecture.SceneStart = Obj("SceneStart", level, false);
            }
            handler.totalLevels[n] = level;
        }

        // The traffic car has a spline mover, ten riders with Animation components and a tyre
        // marked OnWayPoint, so show reports whether movement and animations are paused.
        var traffic = Obj("TrafficCar");
        traffic.AddComponent<SWS.splineMove>();
        traffic.AddComponent<TrafficMovementHandler>();
        var riders = Obj("Animated", traffic);
        for (int i = 0; i < 10; i++) Obj("Animation" + i, riders).AddComponent<Animation>();
        Obj("TrafficTire", traffic).AddComponent<TireRotation>().OnWayPoint = true;

        Obj("SnowTrigger").AddComponent<Snowfalltriger>().SnowFallinghandler = Obj("Snow").AddComponent<SnowFalling>();

        // The player is built last; its collider becomes Scenes.Player.
        var player = Obj("Player");
        player.tag = "Player";
        Player = player.AddComponent<Collider>();
    }
}
