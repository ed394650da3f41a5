/*
 * Runs one gameplay scene. On load it enables one random prop set and the level object that
 * matches the saved level number. It then waits for OK on the objective dialog before it unfreezes
 * the truck, starts the optional day-light cycle and, a second later, begins tracking the tagged
 * main camera. While tracking is on, Update copies that camera's local position into camPos, and
 * Escape opens the pause screen, which freezes the truck, mutes the camera listeners and nearly
 * stops time until a resume method undoes it. Only the first completion or failure in a scene is
 * acted on, through a shared flag. Progress is kept in PlayerPrefs, and the next, restart and home
 * actions reload a scene rather than resetting state in place.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour
{
    public bool skyboxrotation;                  //  for enabling or disabling skybox following the time
    public bool displayobjective;

    public GameObject objective_dailoug;

    //......................  the following are the game play buttons on the game play screen....................
    public GameObject gp_1;
    public GameObject gp_2;
    public GameObject gp_3;
    public GameObject gp_4;

    public GameObject main_camera;              //  main camera of the game play
    public GameObject second_camera;            //  second camera of the game play
    public GameObject third_camera;

    public GameObject pause_dailoug;
    public GameObject level_fail;
    public GameObject level_complete;

    public GameObject[] totalLevels;

    public GameObject GP_sound;

    public bool level_complete_or_fail_event;   //  if level complete or fail event takes places this bool ensures only one event at a time
    public bool displayAdsOnce;
    public bool level_complete_test;
    public bool level_fail_test;


    /// <summary>
    /// Filled by gettingAllCameras_AudioListeners at indexes 0, 1 and 2 for the main, second and
    /// third camera; its length comes from totalCamerasUsed_MainCameras. Pause disables every entry
    /// and both resume methods enable them again.
    /// </summary>
    public AudioListener[] audio;
    public int totalCamerasUsed_MainCameras;
    /// <summary>
    /// Read from the "Selected_level" key in Awake and used directly as an index into totalLevels,
    /// so level 3 uses element 3.
    /// </summary>
    public int selectedLevel_Prefs;                 // Level Playing    
    public int unlockedLevel_Prefs;

    public LevelTimer_System lts;
    public AudioSource ButtonClick;
    public AudioSource HornSound;
    public GameObject Truck;
    /// <summary>
    /// Holds a copy of the tracked camera's local position, written each frame by Update while
    /// isCameraGet is true. resume_game_play reads it back to place the camera.
    /// </summary>
    public GameObject camPos;
    /// <summary>
    /// True only between Rcc_CameraGet finding the tagged camera and a pause or a level result; it
    /// gates both the position copy and the Escape key in Update.
    /// </summary>
    public bool isCameraGet;
    public Transform[] LongDriveRandomPositions;
    public GameObject[] LevelProps;
    public soundManagerGamePlay soundManagerGamePlayHandler;
    public GameObject LevelfailSound, LevelCompletelSound;
    public bool isObjectiveOk;
    public GameObject ArrowControl;
    public GameObject RateUsDialogue;
    public GameObject Rcc_maincamera;

    private void Awake()
    {

        // Random.Range with int arguments excludes the upper bound, so the index is 0 to Length-1
        // and exactly one prop set stays active. With an empty array the loop does nothing.
        int levelRandomizer = Random.Range(0, LevelProps.Length);

        for (int i = 0; i < LevelProps.Length; i++)
        {
            if (i == levelRandomizer)
            {
                LevelProps[i].gameObject.SetActive(true);
            }
            else
            {
                LevelProps[i].gameObject.SetActive(false);
            }
        }

        Debug.Log("level " + PlayerPrefs.GetInt("Selected_level", 1));

        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);

        // Time.timeScale is global and survives scene loads, so a scene reached from the pause
        // screen would otherwise start almost frozen.
        Time.timeScale = 1;

        gettingAllCameras_AudioListeners();

        // Only levels up to 26 are activated here; next_button_pressed stops increasing the saved
        // level once it reaches 26.
        if (selectedLevel_Prefs <= 26)
        {

            loadNextLevel(selectedLevel_Prefs);

            Debug.Log("Selected" + PlayerPrefs.GetInt("Selected_level", 1));
        }

    }

    void gettingAllCameras_AudioListeners()
    {
        // The array has the length set in the inspector, and each camera that is assigned fills
        // its fixed slot.
        audio = new AudioListener[totalCamerasUsed_MainCameras];
        if (main_camera != null)
        {
            audio[0] = main_camera.GetComponent<AudioListener>();
        }

        if (second_camera != null)
        {
            audio[1] = second_camera.GetComponent<AudioListener>();
        }

        if (third_camera != null)
        {
            audio[2] = third_camera.GetComponent<AudioListener>();
        }
    }

    void Start()
    {
        soundManagerGamePlayHandler.playGp(true);
    }
    public void Rcc_CameraGet()
    {
        // If no object carries the tag yet, isCameraGet keeps its old value and tracking does not
        // start.
        if (GameObject.FindWithTag("MainCamera"))
        {
            isCameraGet = true;
            Rcc_maincamera = GameObject.FindWithTag("MainCamera");
        }
    }
    public float camSpeed=.03f;
    void Update()
    {
        if (isCameraGet)
        {
            camPos.transform.localPosition = new Vector3(Rcc_maincamera.transform.localPosition.x, Rcc_maincamera.transform.localPosition.y, Rcc_maincamera.transform.localPosition.z);
        }
        // Escape pauses only while the mission runs and the camera is tracked, so resuming never frees
        // the truck before the objective is accepted or after a result.
        if (Input.GetKeyDown(KeyCode.Escape) && isCameraGet)
        {
            pause_game_play();
        }

        // Test toggles that can be set in the inspector; each one is cleared before it is acted on
        // so the dialog runs once per toggle.
        if (level_complete_test)
        {
            level_complete_test = false;
            level_complete_dailoug();
        }

        if (level_fail_test)
        {
            level_fail_test = false;
            level_fail_dailoug();
        }

    }


    //.........every level have their own game objective and can be play by condition....it display the objective in the start of
    //........................each level
    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
        gp_4.SetActive(false);
        
    }

    public void show_all_game_play_buttons()
    {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
        gp_4.SetActive(true);
       
    }

    /// <summary>
    /// The text comes from objective_text, which picks it by selectedLevel_Prefs, so
    /// selectedLevel_Prefs must already be set by Awake.
    /// </summary>
    public void display_objective_dailoug()
    {
        objective_dailoug.SetActive(true);
        objective_text();
    }

     public void display_objective_dailoug_InGame(string text)
    {
        // Stops the TimeScript on the same object while the dialog is open; Ok_dailoug_pressed
        // sets Stop back to false.
        this.gameObject.GetComponent<TimeScript>().Stop = true;
        objective_dailoug.SetActive(true);
        objective_text_InGame(text);
    }

    public void objective_text_InGame(string text)
    {
        // The Text component must sit at the first child of the dialog's second child;
        // objective_text writes through the same path.
        objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }
    void objective_text()
    {
        // Levels 1 to 25 each set a fixed line. For 26 or any other value no branch matches, and
        // the dialog keeps whatever text it already had.
        if (selectedLevel_Prefs == 1)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 2)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time to drive an army Jeep and load it over the truck.";
        }

        else if (selectedLevel_Prefs == 3)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Cadet! Another transport task. Take Jeep to the helicopter and let's fly.";
        }

        else if (selectedLevel_Prefs == 4)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Load the Jeep over the multi truck and let's move ahead.";
        }

        else if (selectedLevel_Prefs == 5)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time to drive an army tank and load it over the truck.";
        }

        else if (selectedLevel_Prefs == 6)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Cadet! Another transport task. Take Jeep to the helicopter and let's fly.";
        }

        else if (selectedLevel_Prefs == 7)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Load the Jeep over the multi truck and let's move ahead.";   
        }

        else if (selectedLevel_Prefs == 8)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 9)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time to drive an army Jeep and load it over the truck.";
        }

        else if (selectedLevel_Prefs == 10)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Cadet! Another transport task. Take Jeep to the helicopter and let's fly.";
        }

        else if (selectedLevel_Prefs == 11)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time to drive an army Jeep and load it over the truck.";
        }
        else if (selectedLevel_Prefs == 12)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Time to drive an army Jeep and load it over the truck.";
        }
        else if (selectedLevel_Prefs == 13)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Another cargo delivery task, Let’s get on the driving seat and start your task.";
        }
        else if (selectedLevel_Prefs == 14)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Cadet! Another transport task. Take Jeep to the helicopter and let's fly.";
        }

        else if (selectedLevel_Prefs == 15)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 16)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 17)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Time to drive an army tank and load it over the truck.";
        }

        else if (selectedLevel_Prefs == 18)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 19)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Cadet! Another transport task. Take Jeep to the helicopter and let's fly.";
        }

        else if (selectedLevel_Prefs == 20)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Time to drive an army tank and load it over the truck.";
        }

        else if (selectedLevel_Prefs == 21)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Time to transport army massiles to the other army base .";
        }

        else if (selectedLevel_Prefs == 22)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Another cargo delivery task, Let’s get on the driving seat and start your task.";
        }

        else if (selectedLevel_Prefs == 23)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 24)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " Hey Cadet! Transport army cargo on your Heavy truck to army base.";
        }

        else if (selectedLevel_Prefs == 25)
        {
            objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Cadet! Another transport task. Take Jeep to the helicopter and let's fly.";
        }

    }  


      
     public void Ok_dailoug_pressed()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();


        objective_dailoug.SetActive(false);                             //  turning off the objective dailoug
                                                                          

        if (skyboxrotation)          
        {
            lts.callDay_lightSystem();
        }                               //   eneabling skybox rotation base on time if skybox rotation is enableds

        // Unfreezing the TimeScript and the truck here is what actually starts the level. Until OK
        // is pressed, the truck stays in whatever Rigidbody state the scene gave it.
        this.gameObject.GetComponent<TimeScript>().Stop = false;
       // WaitForSeconds uses scaled time, so if the game is paused within these two seconds the
       // hiding of gp_4 is delayed until time runs again.
       StartCoroutine(disable_game_play_buttons_on_start(2));
        Truck.GetComponent<Rigidbody>().isKinematic=false;
        // Invoke also runs on scaled time; until it fires, Escape cannot pause and camPos is not
        // updated.
        Invoke("Rcc_CameraGet", 1f);
       }



    IEnumerator disable_game_play_buttons_on_start(float disable_time)
    {
        yield return new WaitForSeconds(disable_time);
        // The same level list appears in resume_game_play, and both places must be changed
        // together to keep gp_4 hidden on the same levels.
        if(selectedLevel_Prefs == 1 || selectedLevel_Prefs == 8 || selectedLevel_Prefs == 12 || selectedLevel_Prefs == 15 
            || selectedLevel_Prefs == 16 || selectedLevel_Prefs == 21 || selectedLevel_Prefs == 24)
            {
            gp_4.SetActive(false);
        }
    }

    //  change the camera from MainCamera1, MainCamera2, MainCamera3

    public void change_camera_prespective()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        // Cycles main, then second, then third, then back to main. If none of the three is active,
        // nothing changes.
        if (main_camera.activeSelf)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(true);
            third_camera.SetActive(false);
        }

        else if (second_camera.activeSelf)
        {
            main_camera.SetActive(false);
            second_camera.SetActive(false);
            third_camera.SetActive(true);
        }

        else if (third_camera.activeSelf)
        {
            main_camera.SetActive(true);
            second_camera.SetActive(false);
            third_camera.SetActive(false);

        }

    }


    //  reset the vehicle of the current level

    public void ResetJeep()
    {
       soundManagerGamePlayHandler.playButtonClickedSound();
        // Indexed by the level number like loadNextLevel, but without its bounds check.
        totalLevels[selectedLevel_Prefs].GetComponent<LevelsArchitecture>().ResetVehicle();
    }



    //  pausing the game play Paused Here....!!

    public void pause_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        // Clearing this stops Update from copying the camera position and blocks a second Escape
        // while the pause dialog is open.
        isCameraGet = false;
        
        Truck.GetComponent<Rigidbody>().isKinematic = true;
        soundManagerGamePlayHandler.playGp(false);
        foreach (AudioListener c in audio)
        {
            c.enabled = false;
        }

        pause_dailoug.SetActive(true);

        // The ad call is made before the time scale drops, so it happens while the frame is still
        // running at normal speed.
        ConsoliGSSUtills.showAd(3);



        // A near-zero scale instead of zero; scaled waits such as ShowAds or the button coroutine
        // barely advance while the game is paused.
        Time.timeScale = .00001f;

    }



    //........paused dialougue contain two buttons one for returning back the game play by pressing the resume button
    //and other which is setting button 
    public void resume_on_settings()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        foreach (AudioListener c in audio)
        {
            c.enabled = true;
        }
        soundManagerGamePlayHandler.playGp(true);
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
        Truck.GetComponent<Rigidbody>().isKinematic = false;
        // Tracking only comes back if the camera had already been found, so a pause during the
        // first second after OK leaves it to the pending Invoke.
        isCameraGet = Rcc_maincamera != null;

    }

    //  by pressing the resume button on paused dialougue this method get called.


    public void resume_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        // The camera is not found until a second after the objective is accepted.
        isCameraGet = Rcc_maincamera != null;


        // Puts the camera back at the position last copied into camPos, raised by 70 times
        // Time.deltaTime. Time.deltaTime is scaled, and the time scale is still the paused value
        // at this point because it is restored further down.
        if (isCameraGet)
            Rcc_maincamera.transform.localPosition = new Vector3(camPos.transform.localPosition.x, camPos.transform.localPosition.y + 70 * Time.deltaTime, camPos.transform.localPosition.z);

        Truck.GetComponent<Rigidbody>().isKinematic = false;
        foreach (AudioListener c in audio)
        {
            c.enabled = true;
        }
        soundManagerGamePlayHandler.playGp(true);

        
            // Hides gp_4 again for the same levels handled in disable_game_play_buttons_on_start.
            // resume_on_settings does not do this.
            if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 8 || selectedLevel_Prefs == 12 || selectedLevel_Prefs == 15
            || selectedLevel_Prefs == 16 || selectedLevel_Prefs == 21 || selectedLevel_Prefs == 24)
            {
                gp_4.SetActive(false);
            }

        
        Time.timeScale = 1;

        pause_dailoug.SetActive(false);
    }
    //  for restarting the game play on pause if player want to restart the current level

    public void restart_game_play()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        Time.timeScale = 1;
        // Reloading the current scene by name runs Awake again, which reads the same saved level.
        Application.LoadLevel(Application.loadedLevelName);
    }

    //  This for getting back the player to home screen

    public void home()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        Time.timeScale = 1;
        ConsoliGSSUtills.showAd(1);
        ConsoliGSSUtills.logScreen("Back to Main Manu");
        // Loads the scene at build index 1 asynchronously; the time scale is reset first so the
        // load is not slowed by a paused scale.
        Application.LoadLevelAsync(1);
    }

    // this is level failed dailoug will appear if player fail to finish the current level

    public void level_fail_dailoug()
    {

        // The flag is never cleared in this class, so after a fail or a completion, later calls to
        // either dialog do nothing until the scene is reloaded.
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            isCameraGet = false;
            soundManagerGamePlayHandler.playGp(false);
            soundManagerGamePlayHandler.playLevelFail();
            level_fail.SetActive(true);
            Handheld.Vibrate();
            Truck.GetComponent<Rigidbody>().isKinematic = true;
            ConsoliGSSUtills.logScreen("Level Fail");
            StartCoroutine( ShowAds());
        }
    }

    // this is level complete dailoug will appear if player finish the current level comeplete levels

    public void  level_complete_dailoug()
    {

        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            isCameraGet = false;

            // Each completion adds 500 XP, including replays of levels that were already finished.
            int xp = PlayerPrefs.GetInt("XP", 0);
            xp += 500;
            PlayerPrefs.SetInt("XP", xp);
            // Unlocks only when the finished level is the highest one unlocked; for example,
            // finishing level 5 with unlockLevel 5 saves 6, while replaying level 3 changes
            // nothing.
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }
            soundManagerGamePlayHandler.playGp(false);
            // RateIt starts at 1 and goes up by one on every completion. On completions 1 to 3 it
            // becomes 2, 3 and 4. On the fourth completion it reads 4, the prompt opens, and the
            // result screen waits for RateUsClicked or NotNowClicked. After that the prompt shows
            // every fourth completion while RateUs stays 0.
            if (PlayerPrefs.GetInt("RateUs", 0) == 0)
            {
                if (PlayerPrefs.GetInt("RateIt", 1) % 4 == 0)
                {
                    PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
                    RateUsDialogue.SetActive(true);
                    return;
                }
                else
                {
                    PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
                }
            }
            HelperLevelComplete();
        }
    }

    /// <summary>
    /// Shared last step of a completion, run directly or after the rate prompt is closed, so the
    /// result screen and its ad appear only once.
    /// </summary>
    private void HelperLevelComplete()
    {
        Handheld.Vibrate();
        soundManagerGamePlayHandler.playLevelComplete();
        Truck.GetComponent<Rigidbody>().isKinematic = true;
        level_complete.SetActive(true);
        ConsoliGSSUtills.logScreen("Level Complete " + PlayerPrefs.GetInt("Selected_level", 1));
        StartCoroutine(ShowAds());
    }

    //    this is for loading the next level after completing or passing the current level

    public void next_button_pressed()
    {
        // In watch-video play the next button goes to the home screen instead of moving on to
        // another level.
        if (GameConstants.isWatchVideoPlayLevel)
        {
            home();
            return;
        }

       soundManagerGamePlayHandler.playButtonClickedSound();

        

        // This read has no default, so a missing key counts as 0 here, while other reads fall back
        // to 1.
        if (PlayerPrefs.GetInt("Selected_level") < 26)
        {

            PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
            Rcc_maincamera.transform.localPosition = new Vector3(camPos.transform.localPosition.x, camPos.transform.localPosition.y + 70 * Time.deltaTime, camPos.transform.localPosition.z);
            // Saving the incremented level before loading "Level1" is what makes the new scene's
            // Awake activate the next level object.
            selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
            SceneManager.LoadSceneAsync("Level1");

        }

    }

    void loadNextLevel(int levelNumber)
    {
        print("levelNumber = " + levelNumber);
        Debug.Log("in if statement" + totalLevels.Length);
        // Bounds check: a saved level at or beyond the array length leaves every level object
        // inactive.
        if (totalLevels.Length > levelNumber)
        {
            totalLevels[levelNumber].SetActive(true);
        }
    }

    //  click this for playing the horn sound on the game play

    public void HornSoundClicked()
    {
        HornSound.Play();
    }
    IEnumerator ShowAds()
    {
        // Waits two seconds of scaled time so the ad follows the result dialog instead of
        // appearing with it.
        yield return new WaitForSeconds(2);
        ConsoliGSSUtills.showAd(2);
    }
    public void RateUsClicked()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        RateUsDialogue.SetActive(false);
        // Opens the app's store page and then shows the result screen that level_complete_dailoug
        // held back.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotransport&hl=en");
        HelperLevelComplete();
    }
    public void NotNowClicked()
    {
        soundManagerGamePlayHandler.playButtonClickedSound();
        RateUsDialogue.SetActive(false);
        // Closing the prompt without rating still finishes the completion through the shared
        // helper.
        HelperLevelComplete();
    }
}
