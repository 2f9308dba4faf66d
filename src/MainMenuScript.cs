/*
 * Runs the title menu and switches to level selection. Awake starts the banner, preloads the start
 * interstitial and seeds a 500 balance. Start skips straight to level selection unless goToHome
 * was set, and Escape opens the exit dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {

	public Camera mainMenu_Camera;
	public GameObject LS_UI;
	public GameObject MM_UI;
	public AudioSource policeSiren;
	public GameObject ExitDialogue;
	public GameObject removeads_Button;
	public AudioSource audionSource;

	void Awake() {
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.Bottom);
		MoPubAds.showBanner ();
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		// GetInt defaults to 0, so the 500 balance is written on first launch and again whenever
		// the stored balance is 0.
		if (PlayerPrefs.GetInt ("pricemoney", 0) == 0)
		{
			PlayerPrefs.SetInt("pricemoney",500);
		}

	}

	void Start()
	{
		if (!GameConstants.goToHome) {
			Next_Button_OnClick();
		}

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdString) == 1) {
			removeads_Button.SetActive (false);
		}


	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			audionSource.Play ();
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			ExitDialogue.SetActive (true);
		} 
	}

	public void Next_Button_OnClick()
	{
		audionSource.Play ();
		mainMenu_Camera.enabled =false;
		// Disabling this script stops its Update, so Escape is then handled by
		// LevelSelectionScript instead of opening the exit dialog.
		mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled =false;
		policeSiren.gameObject.transform.GetComponent<PoliceLights>().enabled =false;
		policeSiren.mute = true;

		LS_UI.SetActive(true);
		MM_UI.SetActive(false);
		mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled =false;		
	}

	// code added for more buttons on main menu
	public void MoreApps_Button_OnClick()
	{
		audionSource.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Game+Maker");
	}

	// for exit button on welcome dialogue

	public void Exit_No_OnClick()
	{
		audionSource.Play ();
		ExitDialogue.SetActive (false);
	}

	public void Exit_Yes_OnClick()
	{
		audionSource.Play ();
		Application.Quit();
	}
}
