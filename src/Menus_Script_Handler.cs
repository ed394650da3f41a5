/*
 * Runs the main menu and the level selection screen. It switches screens and music and unlocks
 * level buttons from the stored unlockLevel count. A level starts by storing Selected_level and
 * loading the shared Level1 scene. Purchases go through GSSInAppPurchases with this object as the
 * callback receiver. Rewarded videos go through ConsoliAds, whose completion event, subscribed
 * while the menu is enabled, launches the level remembered in levelno.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menus_Script_Handler : MonoBehaviour, IGSSInAppPurchases
{
	public GameObject PlayButton;
	public GameObject inAppSheet;
	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject unlockAllButton;
	public GameObject restore;
	public GameObject[] level;
	public int playerPrefUnlockValue;
	private Color aplhaValue;
	private Image img;
	public soundManagerGamePlay soundManagerGamePlayhandler;
	public AudioSource ButtonClick;
	public GameObject RateusDialoge;
	public GameObject Setting;
	public GameObject aboutus;
	public GameObject lockImage;
	public bool inLevelSelection;
	public bool usingSingle_LoadingScreen;
	/// <summary>
	/// Level chosen for a rewarded-video play, kept until the video completion event fires.
	/// </summary>
	int levelno;
	public GameObject videoNotAvailable;

	#region MonoBehaviour METHODS

	void Awake ()
	{
		// Hides the remove-ads button when the stored flag shows ads were already removed.
		if (PlayerPrefs.GetInt ("RemoveAds", 0) == 1) {
			RemoveAdsButton.SetActive (false);
		}

	}

	void OnEnable ()
	{
		// Restores normal time so the WaitForSeconds coroutines in this menu advance.
		Time.timeScale = 1;
		GameConstants.isWatchVideoPlayLevel = false;
		// Subscribed here and removed in OnDisable, so a completed video starts a level only while
		// this menu is enabled and the handler is not added twice.
		ConsoliAds.onRewardedVideoAdCompletedEvent += AwardUser;
	}

	void OnDisable ()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= AwardUser;
	}





	IEnumerator showBanner ()
	{
		yield return new WaitForSeconds (3f);

		ConsoliGSSUtills.showBanner ();
	}

	private void Start ()
	{
		// The static flag is true only on the first menu load, which delays the banner by three
		// seconds; later returns show it at once.
		if (GameConstants.GameJustStarted) {
			GameConstants.GameJustStarted = false;
			StartCoroutine (showBanner ());
		} else {
			ConsoliGSSUtills.showBanner ();
		}
		soundManagerGamePlayhandler.PlayMainMenuMusic ();
		ConsoliGSSUtills.showPanelView (3);
	}

	IEnumerator loadScreenDisplay ()
	{
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds (5f);
		loadingScreenObject.SetActive (false);
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape, the back key on Android, acts only on the main menu screen and is ignored in
			// level selection.
			if (main_menu_screen.activeSelf) {

				ConsoliGSSUtills.showExitAd ();

			}
		}
	}
	#endregion

	public void rateUSButton ()
	{
		RateusDialoge.SetActive (true);
	}

	public void SettingClicked ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		Setting.SetActive (true);
	}

	public void SettingClickedOff ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		Setting.SetActive (false);
	}

	public void AboutUsOff ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		aboutus.SetActive (false);
	}

	public void AboutUsClicked ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		aboutus.SetActive (true);
	}

	public void PurchaseSuccessful (string Id)
	{
		// Each product id is matched separately; an id that matches neither is ignored.
		if (Id.Equals ("com.elritro.offroad.us.army.transport.removeads")) {
			RemoveAdsButton.SetActive (false);
			Debug.Log ("remove ads succees");
			ConsoliGSSUtills.removeAds ();
			ConsoliGSSUtills.logScreen ("Remove Ads Inapp");

		}
		if (Id.Equals ("com.elritro.offroad.us.army.transport.unlockall")) {
			Debug.Log ("unlock trucks succees");
			// Setting unlockLevel to the number of level buttons unlocks all of them on the
			// refresh that follows.
			PlayerPrefs.SetInt ("unlockLevel", level.Length);
			level_selection_initaliztion ();
		}
	}

	public void RemoveAdsButtonPressed ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		handlerIAPItem ("com.elritro.offroad.us.army.transport.removeads");
	}

	public void UnlockAllButtonPressed ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		handlerIAPItem ("com.elritro.offroad.us.army.transport.unlockall");
	}

	public void PurchaseFailed (string sku)
	{
	}

	public void handlerIAPItem (string id)
	{

		// The purchase result arrives later through PurchaseSuccessful or PurchaseFailed on this
		// object.
		GSSInAppPurchases.PurchaseItem (id, this);
	}

	#region UI METHODS

	public void playButton ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		soundManagerGamePlayhandler.StopMainMenuMusic ();
		soundManagerGamePlayhandler.PlaySelectionScreenMusic ();
		main_menu_screen.SetActive (false);
		level_selection.SetActive (true);
		inLevelSelection = true;
		level_selection_initaliztion ();
		ConsoliGSSUtills.hidePanelView ();
	}

	public void ButtonTruckSelection ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		soundManagerGamePlayhandler.MainMenuMusic.Stop ();
		soundManagerGamePlayhandler.PlaySelectionScreenMusic ();
		level_selection.SetActive (false);

	}

	public void level_selection_initaliztion ()
	{
		Time.timeScale = 1;
		// The default here is 0, so with nothing stored the unlock-all button stays visible.
		if (PlayerPrefs.GetInt ("unlockLevel") >= level.Length) {
			unlockAllButton.SetActive (false);
		}
		levelCheck ();
	}

	public void levelCheck ()
	{
		// Buttons 0 to unlockLevel - 1 become playable; for example, a stored 3 enables the first
		// three. The value must not exceed level.Length, or the indexing throws.
		playerPrefUnlockValue = PlayerPrefs.GetInt ("unlockLevel", 1);
		for (int i = 0; i < playerPrefUnlockValue; i++) {
			level [i].gameObject.GetComponent<Button> ().interactable = true;
			// For each unlocked level, hides the images on the button's first two children.
			level [i].transform.GetChild (0).GetComponent<Image> ().enabled = false;
			level [i].transform.GetChild (1).GetComponent<Image> ().enabled = false;
		}
	}

	public void PlayLevel (int levelNumber)
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		loadingScreenObject.SetActive (true);
		// Read by LevelsArchitecture in Awake; every level loads the same scene and that script
		// chooses the content.
		PlayerPrefs.SetInt ("Selected_level", levelNumber);
		SceneManager.LoadSceneAsync ("Level1");
	}

	public void backButton ()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		soundManagerGamePlayhandler.PlayMainMenuMusic ();
		soundManagerGamePlayhandler.StopSelectionScreenMusic ();
		main_menu_screen.SetActive (true);
		level_selection.SetActive (false);
		inLevelSelection = false;
	}

	public void PlayWatchVideoLevel ()
	{
		GameConstants.isWatchVideoPlayLevel = true;
		loadingScreenObject.SetActive (true);
		PlayerPrefs.SetInt ("Selected_level", levelno);
		SceneManager.LoadSceneAsync ("Level1");
	}

	public void WatchVideoClicked (int levelNumber)
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		levelno = levelNumber;
		// If no video is ready, the notice shows for 1.5 seconds and levelno stays set for a later
		// attempt.
		if (ConsoliAds.Instance.IsRewardedVideoAvailable (4)) {
			ConsoliGSSUtills.showRewardedVideo ();
		} else {
			videoNotAvailable.SetActive (true);
			Debug.Log ("Video Not Available");
			StartCoroutine (HideVideoNotAvailable ());
		}
	}

	IEnumerator HideVideoNotAvailable ()
	{
		yield return new WaitForSeconds (1.5f);
		videoNotAvailable.SetActive (false);
	}

	private void AwardUser ()
	{
		PlayWatchVideoLevel ();

	}

	public void PolicyButton ()
	{
		// Opens the privacy policy page in the system browser.
		Application.OpenURL ("http://studio.example/privacy/");
	}
}
#endregion
