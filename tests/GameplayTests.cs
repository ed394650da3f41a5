/*
 * Plays levels through the command lines that GameTest.Run hands to Commands, then checks the
 * resulting state: which named objects are active in the hierarchy, text on screen, PlayerPrefs
 * values, and the [sound], [ads] and [device] lines in the captured console. Each test starts at
 * the main menu with cleared prefs from the GameTest constructor. Begin and StartLevel take a
 * level to its objective, and ParkBoth completes it. Some tests call Commands.Start again for a
 * second run within the same test, and prefs written in the first run carry over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// Used with Where(Active), which keeps this order. An equality against a one-element array
    /// therefore passes only when that vehicle is the single active one.
    /// </summary>
    static readonly string[] Vehicles = { "Truck", "Jeep", "TrailerTruck", "Tank", "MissileTruck" };

    /// <summary>
    /// Name of the car the RCCCamera follows. Find throws if no RCCCamera exists at all, and the
    /// read throws if playerCar is null.
    /// </summary>
    static string Driven => Find("RCCCamera").GetComponent<RCC_Camera>().playerCar.name;
    /// <summary>
    /// The fill Image is the zone's first child, so the bar can be read even when the zone itself
    /// is inactive.
    /// </summary>
    static Image Bar(string zone) => Find(zone).transform.GetChild(0).GetComponent<Image>();
    static Light Sun => Find("Sun").GetComponent<Light>();

    /// <summary>
    /// By the tests below, a stay of 50 leaves the bar near half, so 110 fills a zone. OK closes
    /// the dialog shown after the middle zone. The 1.1 wait covers the 0.9 to 1.1 second delay
    /// before LevelCompleteDialog appears.
    /// </summary>
    static void ParkBoth() => Run("stay Parking1 110", "click Ok_dailoug_pressed", "stay Parking2 110", "wait 1.1");

    [Fact]
    public void LevelStartPlaysTheCutSceneThenTheObjectiveThenTheControls()
    {
        Run("click playButton", "click PlayLevel 1");
        // Active serves as the predicate, so exactly one of the three prop sets may be on.
        Assert.Single(new[] { "Props1", "Props2", "Props3" }, Active);
        // The 4.9 and 0.2 waits bracket the switch: at 4.9 seconds the cut scene is on with no
        // truck, and by 5.1 seconds SceneStart and the truck are on.
        Run("wait 4.9");
        Assert.True(Active("Level1") && Active("CutScene"));
        Assert.False(Active("Truck") || Active("PauseButton"));
        Run("wait 0.2");
        Assert.True(Active("SceneStart") && Active("Truck"));
        Assert.Equal("Truck", Driven);
        // The message is on by 7.1 seconds and the controls by 8.1, which StartLevel's 8.5 second
        // wait covers.
        Run("wait 2");
        Assert.Equal("Hey Cadet! Transport army cargo on your Heavy truck to army base.", Shown("Message"));
        Assert.False(Active("CarControls"));
        Run("wait 1");
        Assert.True(Active("CarControls") && Active("PauseButton"));
    }

    [Theory]
    [InlineData(8, "Truck", false)]
    [InlineData(4, "Jeep", true)]
    [InlineData(17, "Tank", true)]
    [InlineData(21, "MissileTruck", false)]
    public void VehicleAndFourthButtonByLevel(int level, string vehicle, bool fourthButton)
    {
        Begin(level);
        Assert.Equal(new[] { vehicle }, Vehicles.Where(Active));
        Assert.Equal(vehicle, Driven);
        Assert.Equal(fourthButton, Active("ResetButton"));
    }

    [Fact]
    public void OkOnTheObjectiveStartsTheCountdownTheSunAndFreesTheTruck()
    {
        StartLevel(1);
        // Before OK the timer shows the plain 120. After OK it counts down as mm:ss. 120 − 1.5 =
        // 118.5 seconds may show as 01:58 or 01:59, so the pattern allows both.
        Assert.Equal("120", Shown("TimerText"));
        Run("click Ok_dailoug_pressed");
        Assert.False(Active("ObjectiveDialog"));
        Assert.False(Find("Truck").GetComponent<Rigidbody>().isKinematic);
        Run("wait 1.5");
        Assert.Matches("^01:5[89]$", Shown("TimerText"));
        // Read through the eulerAngles getter. The sun sits at exactly 30 here and its x has grown
        // a second later.
        Assert.Equal(30, Find("Sun").transform.eulerAngles.x);
        Run("wait 1");
        Assert.True(Find("Sun").transform.eulerAngles.x > 30);
        Assert.False(Active("ResetButton"));
    }

    [Fact]
    public void ParkingFillsWhileInsideAndEmptiesOnLeaving()
    {
        Begin(4);
        Run("enter Parking1", "stay Parking1 50");
        Assert.InRange(Bar("Parking1").fillAmount, 0.45f, 0.55f);
        Run("exit Parking1");
        // Leaving hides the bar and resets it to 0. After re-entry a stay of 99 starts from empty
        // and falls short of full, so the zone stays active.
        Assert.False(Bar("Parking1").gameObject.activeSelf);
        Assert.Equal(0, Bar("Parking1").fillAmount);
        Run("enter Parking1", "stay Parking1 99");
        Assert.True(Active("Parking1"));
    }

    [Fact]
    public void AFullMiddleZoneShowsTheMessageAndTheNextZoneAndSwapsTheVehicle()
    {
        Begin(4);
        Run("stay Parking1 110");
        Assert.Equal("Well done! Now drive on to the next parking.", Shown("Message"));
        Assert.False(Active("Parking1"));
        Assert.True(Active("Parking2"));
        // The HeliArrow's target moves to the zone that has just appeared.
        Assert.Same(Find("Parking2").transform, Find("HeliArrow").GetComponent<LookAtTargetController>().Target);
        Assert.Equal(new[] { "TrailerTruck" }, Vehicles.Where(Active));
        Assert.Equal("TrailerTruck", Driven);
        // While the middle-zone dialog is up the countdown holds, so the text is unchanged after 2
        // seconds.
        var held = Shown("TimerText");
        Run("wait 2");
        Assert.Equal(held, Shown("TimerText"));
        Run("click Ok_dailoug_pressed", "stay Parking2 110", "wait 0.9");
        // Of the 1.1 seconds after Parking2 fills, 0.9 is not yet enough for the complete dialog.
        Assert.False(Active("LevelCompleteDialog"));
        Run("wait 0.2");
        Assert.True(Active("LevelCompleteDialog"));
    }

    [Fact]
    public void TheMiddleZoneSwapsToTheTankTruckOrTheHelicopterByLevel()
    {
        Begin(5);
        Run("stay Parking1 110");
        Assert.Equal(new[] { "MissileTruck" }, Vehicles.Where(Active));
        // The level 5 swap brings the MissileTruck in with physics on, not held kinematic.
        Assert.False(Find("MissileTruck").GetComponent<Rigidbody>().isKinematic);

        // Only the GameTest constructor calls DeleteAll, so this second run keeps the prefs the
        // first one wrote.
        Commands.Start();
        Begin(3);
        // On level 3 the middle zone hands over to the helicopter. Its data, camera and controls
        // come on, and the Jeep, car controls, RCC camera and reset button go off.
        Run("stay Parking1 110", "wait 1");
        Assert.True(Active("HelicopterData") && Active("HeliCamera") && Active("HeliControls"));
        Assert.False(Active("Jeep") || Active("CarControls") || Active("RCCCamera") || Active("ResetButton"));
    }

    [Fact]
    public void LevelCompleteGivesXpUnlocksTheNextLevelAndShowsAnAdLater()
    {
        Begin(1);
        ParkBoth();
        Assert.True(Active("LevelCompleteDialog"));
        // From cleared prefs, one completion gives 500 XP. unlockLevel goes from 1 to 2 because
        // level 1 was the highest unlocked.
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Contains("[device] vibrate", Log);
        Assert.Contains("[sound] LevelComplete", Log);
        // The interstitial is logged only after a further 2 seconds, not at completion.
        Assert.DoesNotContain("[ads] interstitial 2", Log);
        Run("wait 2");
        Assert.Contains("[ads] interstitial 2", Log);
        // Once the level is complete, a full 120 seconds more brings no fail dialog.
        Run("wait 120");
        Assert.False(Active("LevelFailDialog"));
    }

    [Fact]
    public void OnlyTheHighestLevelUnlocksTheNext()
    {
        Begin(1);
        // Raising unlockLevel to 3 after the start makes level 1 no longer the highest, so
        // completion leaves 3. XP still rises by 500.
        PlayerPrefs.SetInt("unlockLevel", 3);
        ParkBoth();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void EveryFourthCompletionAsksForARatingFirst()
    {
        // With RateIt at 4, and again at 8, completion shows RateUsDialog first. Either button
        // then leads to LevelCompleteDialog. After the run at 8, RateIt reads 9.
        PlayerPrefs.SetInt("RateIt", 4);
        Begin(1);
        ParkBoth();
        Assert.True(Active("RateUsDialog"));
        Assert.False(Active("LevelCompleteDialog"));
        Run("click NotNowClicked");
        Assert.True(Active("LevelCompleteDialog"));

        PlayerPrefs.SetInt("RateIt", 8);
        Commands.Start();
        Begin(1);
        ParkBoth();
        Run("click RateUsClicked");
        Assert.Contains("[device] open https://play.google.com/store/apps/details?id=com.example.cargotransport&hl=en", Log);
        Assert.True(Active("LevelCompleteDialog"));
        Assert.Equal(9, PlayerPrefs.GetInt("RateIt"));
    }

    [Fact]
    public void TheCountdownReachingZeroFailsTheLevel()
    {
        Begin(1);
        // Begin leaves 117.5 seconds, since it waits 2.5 after OK. Waiting 116 leaves 1.5, so no
        // fail yet, and the next 2 seconds run the clock past zero.
        Run("wait 116");
        Assert.False(Active("LevelFailDialog"));
        Run("wait 2");
        Assert.True(Active("LevelFailDialog"));
        Assert.Contains("[sound] LevelFail", Log);
        Assert.Contains("[device] vibrate", Log);
        Run("wait 2");
        Assert.Contains("[ads] interstitial 2", Log);
    }

    [Fact]
    public void PauseByButtonOrEscapeAndBothResumes()
    {
        Begin(1);
        Run("click pause_game_play");
        Assert.True(Active("PauseDialog"));
        Assert.False(Find("MainCamera1").GetComponent<AudioListener>().enabled);
        Assert.True(Find("Truck").GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("[ads] interstitial 3", Log);
        // Pausing brings timeScale near zero, mutes the listener on MainCamera1, makes the truck
        // kinematic and logs interstitial 3. Resuming puts each back and restores timeScale to 1.
        Assert.True(Time.timeScale < 0.001f);
        Run("click resume_game_play");
        Assert.False(Active("PauseDialog"));
        Assert.True(Find("MainCamera1").GetComponent<AudioListener>().enabled);
        Assert.False(Find("Truck").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, Time.timeScale);

        // Escape opens the same pause dialog, and resume_on_settings also closes it.
        Run("key escape");
        Assert.True(Active("PauseDialog"));
        Run("click resume_on_settings");
        Assert.False(Active("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeWaitsForTheMissionAndAnEarlyResumeNeedsNoCamera()
    {
        StartLevel(1);
        // Escape before OK does not pause. A pause and resume 0.5 seconds after OK still ends with
        // timeScale 1.
        Run("key escape");
        Assert.False(Active("PauseDialog"));
        Run("click Ok_dailoug_pressed", "wait 0.5", "click pause_game_play", "click resume_game_play");
        Assert.False(Active("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsAndHomeGoesToTheMenu()
    {
        Begin(1);
        var before = Find("GamePlay");
        // After 0.02 seconds the reload is done: GamePlay is a new object and the timer reads 120
        // again.
        Run("click pause_game_play", "click restart_game_play", "wait 0.02");
        Assert.NotSame(before, Find("GamePlay"));
        Assert.Equal("120", Shown("TimerText"));
        // The 8.5 second wait repeats StartLevel's wait for the restarted level.
        Run("wait 8.5", "click Ok_dailoug_pressed", "click pause_game_play", "click home");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("[ads] interstitial 1", Log);
    }

    [Fact]
    public void NextPlaysTheFollowingLevelButAVideoLevelGoesHomeAndNothingPasses26()
    {
        Begin(1);
        ParkBoth();
        Run("click next_button_pressed");
        // next_button_pressed saves the next level, 1 becoming 2, and shows it.
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Active("Level2"));

        Commands.Start();
        Begin(26);
        ParkBoth();
        Run("click next_button_pressed");
        // At level 26 next leaves Selected_level at 26 and the complete dialog on screen.
        Assert.Equal(26, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Active("LevelCompleteDialog"));

        Commands.Start();
        // A level chosen by watching a video is played here, and next then returns to MainMenu
        // instead of the following level.
        Run("click playButton", "click WatchVideoClicked 6", "wait 2.5", "click Ok_dailoug_pressed", "wait 1.5");
        ParkBoth();
        Run("click next_button_pressed");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ChangeCameraResetVehicleAndHorn()
    {
        Begin(4);
        Run("click change_camera_prespective");
        // change_camera_prespective cycles MainCamera1 to 2 to 3 and back to 1, with one camera
        // active at a time.
        Assert.Equal(new[] { "MainCamera2" }, new[] { "MainCamera1", "MainCamera2", "MainCamera3" }.Where(Active));
        Run("click change_camera_prespective");
        Assert.True(Active("MainCamera3"));
        Run("click change_camera_prespective");
        Assert.True(Active("MainCamera1"));

        Find("Jeep").transform.eulerAngles = new Vector3(10, 90, 40);
        Run("click ResetJeep", "click HornSoundClicked");
        // ResetJeep keeps the heading and zeroes the tilt, so (10, 90, 40) becomes (0, 90, 0).
        Assert.Equal(new Vector3(0, 90, 0), Find("Jeep").transform.eulerAngles);
        Assert.Contains("[sound] Horn", Log);
    }

    [Fact]
    public void TheSunTurnsAndItsLightGrowsThenFadesPastItsPeak()
    {
        Begin(1);
        float start = Sun.intensity;
        Run("wait 5");
        float peak = Sun.intensity;
        Assert.True(peak > start);
        // The getter folds an x between 90 and 270 back, so 100 reads as 80. This range holds
        // whether the sun is just short of 90 or just past it.
        Assert.InRange(Find("Sun").transform.eulerAngles.x, 80, 90);
        Run("wait 3");
        // Light intensity rises up to this point and falls over the next 3 seconds.
        Assert.True(Sun.intensity < peak);
    }

    [Fact]
    public void TrafficStopsWhileThePlayerIsNearAndTiresTurn()
    {
        Begin(1);
        // Cast works because Transform enumerates its children. Each child of Animated gives one
        // Animation.
        var animations = Find("Animated").transform.Cast<Transform>().Select(t => t.GetComponent<Animation>()).ToList();
        Run("enter TrafficCar", "stay TrafficCar 10");
        Assert.True(Find("TrafficCar").GetComponent<SWS.splineMove>().paused);
        // While the player stays near, the traffic car's spline mover pauses and ten of the
        // animations stop. Leaving resumes both.
        Assert.Equal(10, animations.Count(a => !a.isPlaying));
        Run("exit TrafficCar");
        Assert.False(Find("TrafficCar").GetComponent<SWS.splineMove>().paused);
        Assert.All(animations, a => Assert.True(a.isPlaying));

        Find("Wheel").GetComponent<WheelCollider>().rpm = 10;
        float wheel = Find("Wheel").transform.eulerAngles.x, tire = Find("TrafficTire").transform.eulerAngles.x;
        Run("wait 0.02");
        // rpm 10 is 10 × 360 / 60 = 60 degrees a second, so 0.02 seconds turn the wheel 1.2
        // degrees. The traffic tire turns 18 degrees in the same step, compared mod 360 because
        // the angles wrap.
        Assert.Equal(wheel + 1.2f, Find("Wheel").transform.eulerAngles.x, 2);
        Assert.Equal((tire + 18) % 360, Find("TrafficTire").transform.eulerAngles.x, 2);
    }

    [Theory]
    [InlineData(2, "Camo")]
    [InlineData(1, "Sand")]
    [InlineData(0, "Green")]
    public void TheSideBarTakesTheSelectedTrucksColour(int truckSelected, string colour)
    {
        PlayerPrefs.SetInt("TruckSelected", truckSelected);
        Begin(8);
        // TruckSelected 0, 1 and 2 give Green, Sand and Camo as material 4 of Body's renderer.
        Assert.Equal(colour, Find("Body").GetComponent<Renderer>().materials[4].name);
    }
}
