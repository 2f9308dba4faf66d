/*
 * Sets up a gameplay level and runs its in-game dialogs. Start reads GameConstants.LevelNo,
 * activates the matching objective object and slides in the first objective text. The
 * Show_*_Objective methods reuse the same dialog for later steps, each indexed by level minus one
 * into a parallel ten-entry array. The pause, restart and home handlers manage Time.timeScale and
 * clear the shared GameConstants flags before loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayScript : MonoBehaviour {

	private int doorOpenCount =0;
	public GameObject[] levelObjectivesArray;
	/// <summary>
	/// Copied from GameConstants.LevelNo in Start; the objective arrays are indexed with levelNo -
	/// 1, so level 1 reads element 0.
	/// </summary>
	private int levelNo = 1;

	public GameObject thirdPersonShooter;
	public GameObject carController;
	public GameObject bikeController;

	public Camera playerCamera;
	public Camera carControllerCamera;
	public Camera bikeContolerCamera;

	public GameObject gamePause_Dialog;
	public GameObject gameOver_Dialog;
	public GameObject gameObjective_Dialog;
	public Text gameObjective_Text;
	public Text objectiveTitle_Text;
	private string[] firstGameObjective = {"Go on the Top Floor of the Parking and Steel a Car", "Find a Public Bus Standing beside of the road and Highjack it", "Escape From Police Cars", "You need to Find a Bus to HighJack", "Go Steel a Civilian Van loaded with valuable stuff on the side of the road", "You need to Steel A Police Car from outside the Police Station", "You have to Steel an Ambulance Vehicle near Police Station", "You have to Steel a Civilian Car from Parking", "Go find and Steal a Sport Bike At sea Port", "You need to Steel a Sport Car at sea port"};
	private string[] secondObjective = {"Now go into the Garage with 5 hit life in 5 minutes"," Pass through the traffic and reach to the garage in 5 minutes","You have Successfully Escaped. Now into Garage","Go Near Police Barrier","Go to Garage without detecting by Police","Hit 5 Police Car in 5 Minutes","Go to Firing Point with Police","Go to Shooting Point where police put some barrier over there","Find Police Man on middle of the road","Now go Quickly into the Garage"};
	/// <summary>
	/// The text Null marks levels with no third or fourth step; that string is shown as is if its
	/// method is called.
	/// </summary>
	private string[] thirdObjective = {"Null","Null","Null","Kill 5 Police man and get A Police Car","Null","Go into the Garage and save Yourself","Kill 4 Police Man and get inside the Ambulance again","Kill 4 Officers and get back in your car again","Kill 4 Officers and Get back on your bike","Null"};
	private string[] forthObjective = {"Null", "Null", "Null", "Now go and reached into the Garage", "Null", "Null", "Now Drive into the Garage ", "Now Find the Garage and save yourself by police", "Go into the Garage and Secure your Bike", "Null"};

	public Sprite AssaultRifle_sprite;
	public Sprite SniperRifle_sprite;
	public Image weaponSprite;

	public Text priceText;

	void Awake()
	{
		// Hides the banner during play and preloads the interstitial that the restart, home and
		// game over handlers show.
		MoPubAds.hideBanner ();
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);

	}

	// Use this for initialization
	void Start () {

		weaponSprite.sprite = AssaultRifle_sprite;
		gamePause_Dialog.SetActive (false);
		gameOver_Dialog.SetActive (false);
		gameObjective_Dialog.SetActive (false);

		levelNo = GameConstants.LevelNo;	
		// Only levels 1 to 10 activate an objective object; element levelNo - 1 of
		// levelObjectivesArray belongs to that level.
		if (levelNo > 0 && levelNo < 11) {
			levelObjectivesArray [levelNo - 1].SetActive (true);
		}
		ShowGamePlay_Objective ("MISSION", firstGameObjective [levelNo - 1]);
		priceText.text=PlayerPrefs.GetInt("pricemoney").ToString();
	 
	}


	public void ChangeWeapon_Sprite()
	{
		// Toggles by comparing the current sprite asset name, so the assigned sprites must carry
		// these exact names; any other name leaves the icon unchanged.
		if(weaponSprite.sprite.name == "Assault_Sprite")
		{
			weaponSprite.sprite = SniperRifle_sprite;
		}
		else if (weaponSprite.sprite.name == "Sniper_Sprite")
		{
			weaponSprite.sprite = AssaultRifle_sprite;
		}
	}


	public void Pause_Button_OnClick()
	{
		Debug.Log ("gameplay is paused");
		GameConstants.isGamePause = true;
		gamePause_Dialog.SetActive (true);
		// A time scale of 0 freezes scaled time, physics and WaitForSeconds, so the objective hide
		// coroutine also stalls while paused.
		Time.timeScale = 0;

	}

	public void Resume_Button_OnClick()
	{
		Debug.Log ("Resume the Gameplay");
		GameConstants.isGamePause = false;
		gamePause_Dialog.SetActive (false);
		Time.timeScale = 1;
	
	}

	public void Restart_Button_OnClick()
	{
		GameConstants.isPlayerKilled = false;
		GameConstants.isLevelTimeUp = false;
		GameConstants.isVehicelDemage = false;
		GameConstants.isCarBusted = false;
		GameConstants.isGameOver = false;
		Debug.Log ("Restart The Level");
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);

		DumyCar.firstTimeInside = true;

		// Time.timeScale is global and survives scene loads, so it is reset here in case the
		// restart comes from the pause dialog.
		Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlay");
	}

	public void Home_Button_OnClick()
	{
		GameConstants.isPlayerKilled = false;
		GameConstants.isLevelTimeUp = false;
		GameConstants.isVehicelDemage = false;
		GameConstants.isCarBusted = false;
		GameConstants.isGameOver = false;

		Time.timeScale = 1;
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);

		DumyCar.firstTimeInside = true;
		// goToHome true makes MainMenuScript show the title menu rather than level selection.
		GameConstants.goToHome = true;

		SceneManager.LoadScene ("MainMenu");
	}

	public void ShowGamePlay_Objective (string title, string objectiveText)
	{
		objectiveTitle_Text.text = title;
		gameObjective_Text.text = objectiveText;		
		gameObjective_Dialog.SetActive (true);
		// Tweens the dialog to local x 0 over one second; HideObjective_Dialog then slides it out
		// four seconds later.
		iTween.MoveTo (gameObjective_Dialog, iTween.Hash ("x", 0, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine (HideObjective_Dialog ());
	}

	public void Show_2nd_Objective ()
	{
		ShowGamePlay_Objective ("NEXT MISSION", secondObjective [levelNo - 1]);

	}

	public void Show_3rd_Objective ()
	{
		ShowGamePlay_Objective ("NEXT MISSION", thirdObjective [levelNo - 1]);
	}

	public void Show_4td_Objective ()
	{
		ShowGamePlay_Objective ("NEXT MISSION", forthObjective [levelNo - 1]);
	}

	IEnumerator HideObjective_Dialog ()
	{
		yield return new WaitForSeconds (4);
		// Moves it 700 units right of its local position, so it must be back at 0 before the
		// next hide.
		iTween.MoveTo (gameObjective_Dialog, iTween.Hash ("x", gameObjective_Dialog.transform.localPosition.x + 700, "islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear));
		
	}


}
