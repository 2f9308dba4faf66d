/*
 * Runs the level selection screen. Start makes sure at least level 1 is saved as unlocked and
 * hides one lock image per unlocked level. Pressing a level button only records the choice in
 * GameConstants.LevelNo, and the Select button then loads GamePlay asynchronously with that value.
 * Back and Escape return to the main menu by re-enabling its camera, siren, lights and
 * MainMenuScript.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour {

	private	AsyncOperation asyn;
	public Camera mainMenu_Camera;
	public AudioSource policeSiren;
	public GameObject LS_UI;
	public GameObject MM_UI;
	public GameObject lockedDialog;
	public GameObject loading_image;
	public GameObject[] locked_images;
	public AudioSource audionSource;
	private int currentUnlock_level;


	void Start()
	{
		MoPubAds.showAd (MoPubAds._interstitialOnStartId);


		lockedDialog.SetActive (false);
		//initial unlock level no 1 if this is the first time playing
		if (PlayerPrefs.GetInt ("unlocklevel") <= 0) {
			PlayerPrefs.SetInt ("unlocklevel", 1);
		}
		//get the unlock level so far
		currentUnlock_level = PlayerPrefs.GetInt ("unlocklevel");

		Debug.Log ("unlock Level Number: " + currentUnlock_level);
		
		Removelocked_Images ();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Back_Button_OnClick();
		}
	}
	


	private void Removelocked_Images()
	{
		// With unlocklevel 3, images 0, 1 and 2 are hidden; the length check stops the loop when
		// unlocklevel exceeds the number of images.
		for (int i = 0; i < currentUnlock_level && i < locked_images.Length; i++)
		{
			locked_images[i].SetActive(false);
		}
	}

	public void Select_Button_OnClick()
	{
		audionSource.Play ();
		loading_image.SetActive (true);
		Debug.Log ("Selected Level No: " + GameConstants.LevelNo);
		SceneManager.LoadSceneAsync ("GamePlay");
	}

	public void Back_Button_OnClick()
	{
		audionSource.Play ();
		mainMenu_Camera.enabled =true;
		policeSiren.gameObject.transform.GetComponent<PoliceLights>().enabled =true;
		policeSiren.mute = false;

		MM_UI.SetActive(true);
		LS_UI.SetActive(false);

		mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled =true;
		
	}

	public void Ok_Button_OnClick()

	{
		audionSource.Play ();
		lockedDialog.SetActive(false);
	}

	
	public void LevelNumber_Selected(GameObject pressedButton)
	{
		audionSource.Play ();
		// The button's GameObject name must be the level number, such as 4; int.Parse throws on
		// any other name. A locked choice leaves LevelNo unchanged.
		int levelNumber = int.Parse (pressedButton.name);
		Debug.Log ("Pressed Button Number: " + levelNumber);

		if (levelNumber <= currentUnlock_level) {
			Debug.Log ("This Level is Unlocked");
			GameConstants.LevelNo = levelNumber;
		} else {

			Debug.Log ("This Level is Locked");
			lockedDialog.SetActive (true);
		}
			
	}
}
