/*
 * Sets up and drives one gameplay level. It reads the level number stored by the menu and may play
 * a cut scene. It then spawns the vehicle for that level and leads the player through a chain of
 * parking zones. Each Parking zone calls Parking_Done when it fills: a zone that is not the last
 * activates the next zone and, on some levels, swaps the player into a trailer truck, a tank truck
 * or a helicopter, while the last zone ends the level. GameConstants.vehicleNo is shared state
 * naming the active entry of vehicle, and the reset, camera and swap code all read it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsArchitecture : MonoBehaviour
{
    /// <summary>
    /// Starting countdown for the level, copied into the TimeScript on GamePlayScript during Start.
    /// </summary>
    public float timerval;
    public GameObject Truck;
    public GameObject jeep;
    public GameObject DummyTruck;
    /// <summary>
    /// Player vehicles indexed by GameConstants.vehicleNo; the code uses indices 0 to 4, so the
    /// array needs at least five entries.
    /// </summary>
    public GameObject[] vehicle;
    public GameObject HelicopterSpawnPos;
    public GameObject HeliModal;
    public GameObject HelicopterData;
    public GameObject DummyHeli;
    public GameObject Helicopter;
    public GameObject HeliSound;
    public GameObject Helicontrol;
    public GameObject Rcccontrol;
    public GameObject HeliArrow;
    public GameObject GamePlayScript;
    public GameObject[] GpButtons;
    public GameObject RcMainCam;
    public int Total_Parkings;
    /// <summary>
    /// Parking zones in the order they are visited; index 0 is activated at spawn and the later
    /// ones by Parking_Done.
    /// </summary>
    public GameObject[] ParkingObjects;
    /// <summary>
    /// Objective text shown in game each time a zone that is not the last is completed.
    /// </summary>
    public string middleparking;
    /// <summary>
    /// Index of the next parking zone to activate; it starts at 1 because zone 0 is already active
    /// when the vehicle spawns.
    /// </summary>
    public int Counter = 1;

    public Transform truckspawn;
    public Transform trailertruckspawn;
    public GameObject arrow;
    public GameObject startCameraAnim;
    public GameObject resetButton;
    public GameObject SceneStart;
    public GameObject cutScene;
    public float cutSceneDelay;
    public int selectedLevel_Prefs;
    #region MonoBehaviour METHODS

    void Awake()
    {
        // Written by the menu's PlayLevel before the shared scene loads; 1 is used when nothing
        // was stored.
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        // A coroutine runs synchronously up to its first yield, so for levels without a cut scene
        // the vehicle is spawned here, inside Awake, before any Start runs.
        StartCoroutine(CutScene());
    }
    public void ActualScene()
    {        
        // Picks the vehicle by level: 1, 8, 12, 15, 16 and 24 use the truck (index 0), 5, 17 and
        // 20 the tank (3), 21 the tank truck (4), and every other level the jeep (1).
        if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 8 || selectedLevel_Prefs == 12
           || selectedLevel_Prefs == 15 || selectedLevel_Prefs == 16 || selectedLevel_Prefs == 24)
        {            
            TruckActive();
        }
        else if (selectedLevel_Prefs == 5 || selectedLevel_Prefs == 17 || selectedLevel_Prefs == 20)
        {            
            TankActive();
        }
        else if (selectedLevel_Prefs == 21)
        {            
            TankTruckActive();
        }
        else
        { 
            JeepActive();
        }
    }
    IEnumerator CutScene()
    {
        // Gameplay buttons stay hidden until simplestart turns them on.
        ButtonsDeActive();
        // Only levels 1, 2, 3 and 25 wait cutSceneDelay seconds and switch from the cut scene
        // object to the scene start object; other levels go straight on to spawning.
        if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 3 || selectedLevel_Prefs == 25)
        {
            yield return new WaitForSeconds(cutSceneDelay);
            cutScene.SetActive(false);
            SceneStart.SetActive(true);
        }
        ActualScene();        
    }
    IEnumerator simplestart()
    {
        // Three seconds after spawn in total: the objective dialog appears at two seconds, then
        // the driving controls and buttons one second later.
        yield return new WaitForSeconds(2f);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug();
        yield return new WaitForSeconds(1f);
        Rcccontrol.SetActive(true);
        ButtonsActive();
    }
    void Start()
    {
        GamePlayScript.GetComponent<TimeScript>().TimerVal = timerval;
        // The guide arrow points only at the first zone; later zones are pointed to through
        // HeliArrow in Parking_Done.
        arrow.GetComponent<Arrowm>().target = ParkingObjects[0].transform;
    }
    IEnumerator GameComplete()
    {
        // Buttons are hidden first so no input reaches the vehicle during the one-second pause
        // before the complete dialog.
        ButtonsDeActive();
        yield return new WaitForSeconds(1f);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
    }
    public void Parking_Done(bool last)
    {
        if (last)
        {
            StartCoroutine("GameComplete");
        }
        else
        {
            // Example: after zone 0 is filled, zone 1 is activated, HeliArrow aims at it and
            // Counter becomes 2; each further zone that is not the last needs ParkingObjects to
            // hold at least Counter + 1 entries.
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().display_objective_dailoug_InGame(middleparking);
            ParkingObjects[Counter].SetActive(true);
            HeliArrow.GetComponent<LookAtTargetController>().Target = ParkingObjects[Counter].transform;
            Counter++;
            // These levels keep the same vehicle for every zone; all other levels run
            // ParkVehicleInTruck, which may swap the vehicle.
            if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 8
             || selectedLevel_Prefs == 9 || selectedLevel_Prefs == 11 || selectedLevel_Prefs == 15
             || selectedLevel_Prefs == 18 || selectedLevel_Prefs == 23 || selectedLevel_Prefs == 24)
            {
                Debug.Log("single parking");
            }
            else
            {
                StartCoroutine(ParkVehicleInTruck());
            }
        }
    }

    IEnumerator ParkVehicleInTruck()
    {
        // The three level groups share no level, so at most one swap happens; levels in none of
        // them, such as 12 or 16, only lose the reset button below.
        if (selectedLevel_Prefs == 4 || selectedLevel_Prefs == 7 || selectedLevel_Prefs == 13
           || selectedLevel_Prefs == 22)
        {
            DummyTruck.SetActive(false);
            // Levels 4, 7, 13 and 22 switch to the trailer truck at index 2.
            TrailerTruck();
        }
        if (selectedLevel_Prefs == 5 || selectedLevel_Prefs == 17 || selectedLevel_Prefs == 20)
        {
            DummyTruck.SetActive(false);
            // Levels 5, 17 and 20 move from the tank spawned at start to the tank truck at index
            // 4.
            TankTruckActiveMiddle();
        }
        if (selectedLevel_Prefs == 3 || selectedLevel_Prefs == 6 || selectedLevel_Prefs == 10
          || selectedLevel_Prefs == 14 || selectedLevel_Prefs == 19 || selectedLevel_Prefs == 25)
        {
            // Helicopter levels wait one second, then hide the jeep and the dummy and place the
            // helicopter model at its spawn point. Input then moves from the car controls and car
            // camera to the helicopter controls.
            yield return new WaitForSeconds(1f);
            jeep.SetActive(false);
            DummyHeli.SetActive(false);
            HelicopterData.SetActive(true);
            HeliModal.transform.position = HelicopterSpawnPos.transform.position;
            HeliModal.transform.rotation = HelicopterSpawnPos.transform.rotation;
            Helicontrol.SetActive(true);
            Rcccontrol.SetActive(false);
            RcMainCam.SetActive(false);
            Helicopter.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        // Runs after any swap, so on helicopter levels the reset button disappears only after the
        // one-second wait.
        resetButton.SetActive(false);
    }
    public void ButtonsActive()
    {
        for (int i = 0; i < GpButtons.Length; i++)
        {
            GpButtons[i].SetActive(true);
        }
    }
    public void ButtonsDeActive()
    {
        for (int i = 0; i < GpButtons.Length; i++)
        {
            GpButtons[i].SetActive(false);
        }
    }
    /// <summary>
    /// Used for the jeep and the tank, which get the follow camera after a three-second delay,
    /// while the truck and the tank truck bind it at once.
    /// </summary>
    IEnumerator CameraAnim()
    {
        yield return new WaitForSeconds(3f);
        // Hides the vehicle's child at index 7 before the follow camera takes over.
        vehicle[GameConstants.vehicleNo].gameObject.transform.GetChild(7).gameObject.SetActive(false);
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
        // graphicsMemorySize is in megabytes: 256 or less gets a 250-unit far clip plane, more
        // than 257 gets 500, and exactly 257 keeps whatever value the camera already has.
        if(SystemInfo.graphicsMemorySize<= 256)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250;
        }
        else if(SystemInfo.graphicsMemorySize> 257)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500;
        }
        
    }
    #endregion
    #region UI METHODS
    public void ResetVehicle()
    {
        // Acts on whichever vehicle GameConstants.vehicleNo names, so after a swap it resets the
        // new vehicle.
        vehicle[GameConstants.vehicleNo].GetComponent<RCC_CarControllerV3>().ResetCar();
    }
    #endregion
    public void TruckActive()
    {
        // Sets the shared index first; every later line and ResetVehicle reach the vehicle through
        // it.
        GameConstants.vehicleNo = 0;
        vehicle[GameConstants.vehicleNo].SetActive(true);
        vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
        vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
        ParkingObjects[0].SetActive(true);
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
        if (SystemInfo.graphicsMemorySize <= 256)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250;
        }
        else if (SystemInfo.graphicsMemorySize > 257)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500;
        }
        StartCoroutine("simplestart");
    }
    public void JeepActive()
    {
        GameConstants.vehicleNo = 1;
        vehicle[GameConstants.vehicleNo].SetActive(true);
        vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
        vehicle[GameConstants.vehicleNo].transform.eulerAngles= truckspawn.transform.eulerAngles;
        ParkingObjects[0].SetActive(true);
        // Camera binding is deferred through CameraAnim here, unlike in TruckActive.
        StartCoroutine(CameraAnim());
        StartCoroutine("simplestart");
    }
    public void TankActive()
    {
        GameConstants.vehicleNo = 3;
        vehicle[GameConstants.vehicleNo].SetActive(true);
        vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
        vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
        ParkingObjects[0].SetActive(true);
        StartCoroutine(CameraAnim());
        StartCoroutine("simplestart");
    }
    public void TankTruckActive()
    {
        GameConstants.vehicleNo = 4;
        vehicle[GameConstants.vehicleNo].SetActive(true);
        vehicle[GameConstants.vehicleNo].transform.position = truckspawn.position;
        vehicle[GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
        ParkingObjects[0].SetActive(true);
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
        if (SystemInfo.graphicsMemorySize <= 256)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250;
        }
        else if (SystemInfo.graphicsMemorySize > 257)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500;
        }
        StartCoroutine("simplestart");
    }
    public void TankTruckActiveMiddle()
    {
        // Deactivates the outgoing vehicle before the index is overwritten; doing it afterwards
        // would hide the new vehicle instead.
        vehicle[GameConstants.vehicleNo].SetActive(false);
        GameConstants.vehicleNo = 4;
        vehicle[GameConstants.vehicleNo].SetActive(true);
        vehicle[GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
        vehicle[GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
        // Clears isKinematic so the physics engine moves the tank truck, which is placed at
        // trailertruckspawn rather than at the start spawn.
        vehicle[GameConstants.vehicleNo].GetComponent<Rigidbody>().isKinematic = false;
        // simplestart is not started here, because the controls and buttons were already enabled
        // when the level began.
        RcMainCam.SetActive(true);
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
        if (SystemInfo.graphicsMemorySize <= 256)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250;
        }
        else if (SystemInfo.graphicsMemorySize > 257)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500;
        }
    }
    public void TrailerTruck()
    {
        // Same order as in TankTruckActiveMiddle: the old vehicle is hidden through the old index
        // before the index changes to 2.
        vehicle[GameConstants.vehicleNo].SetActive(false);
        GameConstants.vehicleNo = 2;
        vehicle[GameConstants.vehicleNo].SetActive(true);
        vehicle[GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
        vehicle[GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
        // The camera is rebound to the trailer truck without being reactivated.
        RcMainCam.GetComponent<RCC_Camera>().SetPlayerCar(vehicle[GameConstants.vehicleNo]);
        if (SystemInfo.graphicsMemorySize <= 256)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 250;
        }
        else if (SystemInfo.graphicsMemorySize > 257)
        {
            RcMainCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>().farClipPlane = 500;
        }
    }
}
