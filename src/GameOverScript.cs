/*
 * Shows the end-of-level dialog and handles its buttons. MissionSuccessful pays the reward, saves
 * the unlocked level and shows the dialog at once. MissionFailed hides the HUDs and opens the
 * dialog after a delay, titled from whichever GameConstants failure flag is set. The buttons clear
 * those static flags before loading a scene, because static fields keep their values across scene
 * loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour {

	public GameObject gameOver_Dialog;
	public GameObject next_Button;
	public GameObject restart_Button;
	public GameObject home_Button;

	public GameObject TPS_UI;
	public GameObject GamePlay_UI;
	public GameObject playerCar_UI;
	public GameObject RCK_UI;
	public GameObject playerBike_UI;
	public GameObject map_Object;

	public Image dialog_Title;
	public Sprite timesUp_Sprite;
	public Sprite missionComplete_Sprite;
	public Sprite gameOverTitle_Sprite;
	public Sprite VehicleCrashed_Sprite;
	public Sprite bustedTitle_Sprite;
	public Image vehicleDestroy_Image;

	public AudioClip missionComplete_AudioClip;
	public AudioClip missionFailed_AudioClip;
	public AudioSource GameOver_AudioSource;
	public AudioSource gamePlaye_AudioSource;
	public GameObject removeAds_Button;

	public GameObject rateUs_Dialogue;

	public Text priceText;

	void Start()
	{
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdString)==1)
		{
			removeAds_Button.SetActive(false);
		}
	}


	/// <summary>
	/// Flags are checked in a fixed order, so only the first set flag picks the title and only that
	/// flag is cleared; any others stay set. Only the vehicle-damage case leaves
	/// vehicleDestroy_Image visible. With no flag set, the title keeps its current sprite.
	/// </summary>
	IEnumerator GameoverDialog_Enable(float time)
	{
		yield return new WaitForSeconds(time);
		gameOver_Dialog.SetActive(true);

		if(GameConstants.isLevelTimeUp)
		{
			vehicleDestroy_Image.gameObject.SetActive(false);
			dialog_Title.sprite = timesUp_Sprite;
			GameConstants.isLevelTimeUp = false;			
			
		}
		
		else if(GameConstants.isLevelWrongKill)
		{
			vehicleDestroy_Image.gameObject.SetActive(false);
			dialog_Title.sprite = gameOverTitle_Sprite;
			GameConstants.isLevelWrongKill = false;
		}
		
		else if(GameConstants.isVehicelDemage)
		{
			dialog_Title.sprite = VehicleCrashed_Sprite;	
			GameConstants.isVehicelDemage = false;
		}
		
		else if(GameConstants.isPlayerKilled)
		{
			vehicleDestroy_Image.gameObject.SetActive(false);
			dialog_Title.sprite = gameOverTitle_Sprite;
			GameConstants.isPlayerKilled = false;
		}
		
		else if(GameConstants.isCarBusted)
		{
			dialog_Title.sprite = bustedTitle_Sprite;
			GameConstants.isCarBusted = false;
			vehicleDestroy_Image.gameObject.SetActive(false);
		}

	}

	public void HomeButton_OnClick()
	{
		DumyCar.firstTimeInside = true;
		// goToHome true makes MainMenuScript.Start show the title menu instead of level selection.
		GameConstants.goToHome = true;
		GameConstants.isPlayerKilled = false;
		GameConstants.isLevelTimeUp = false;
		GameConstants.isVehicelDemage = false;
		GameConstants.isCarBusted = false;

		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		SceneManager.LoadScene("MainMenu");
	}

	public void RestartButton_OnClick()
	{
		MoPubAds.hideBanner ();
		GameConstants.isPlayerKilled = false;
		GameConstants.isLevelTimeUp = false;
		GameConstants.isVehicelDemage = false;
		GameConstants.isCarBusted = false;
		GameConstants.isGameOver = false;

		DumyCar.firstTimeInside = true;

		// MissionSuccessful has already advanced LevelNo, so a restart after a win steps it back
		// to replay the same level. For example, winning level 3 sets LevelNo to 4, and this
		// restores 3.
		if (GameConstants.isLevelComplete)
		{
			GameConstants.LevelNo -=1;
			Debug.Log("Level is going to restart again is: "+ GameConstants.LevelNo);
			GameConstants.isLevelComplete = false;
		}

		SceneManager.LoadScene("GamePlay");
	}

	public void NextButton_OnClick()
	{
		GameConstants.isPlayerKilled = false;
		GameConstants.isLevelTimeUp = false;
		GameConstants.isVehicelDemage = false;
		GameConstants.isCarBusted = false;
		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		// goToHome false makes MainMenuScript.Start open level selection directly, so Next lands
		// on the level list rather than the title menu.
		GameConstants.goToHome = false;

		DumyCar.firstTimeInside = true;
		SceneManager.LoadScene("MainMenu");
	}

	public void MissionSuccessful()
	{
		MoPubAds.showBanner ();
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		PlayerPrefs.SetInt("pricemoney",PlayerPrefs.GetInt("pricemoney")+1000);
		priceText.text = "1000";


		GameConstants.LevelNo++;
		GameConstants.isLevelComplete = true;

			// Raises unlocklevel only when the new LevelNo is higher, so replaying an earlier
			// level never lowers progress; LevelSelectionScript reads this key to unlock buttons.
			if(PlayerPrefs.GetInt ("unlocklevel") < GameConstants.LevelNo)
			{
				PlayerPrefs.SetInt ("unlocklevel",GameConstants.LevelNo);
			}


			// Counts wins. On the third win, if the player has not rated, the dialog opens and the
			// count resets, so it reappears every three wins. Once israted is 1, the counter keeps
			// climbing past 3 and the dialog stays closed.
			PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus",0) + 1);
			if (PlayerPrefs.GetInt ("rateus") == 3 && PlayerPrefs.GetInt ("israted",0) == 0) {
				rateUs_Dialogue.SetActive (true);
				PlayerPrefs.SetInt ("rateus", 0);
			} 

			gamePlaye_AudioSource.mute = true;
			GameOver_AudioSource.clip = missionComplete_AudioClip;
			GameOver_AudioSource.loop = true;
			GameOver_AudioSource.Play();
			next_Button.SetActive(true);
			gameOver_Dialog.SetActive(true);

			playerCar_UI.SetActive(false);
			playerBike_UI.SetActive(false);
			RCK_UI.SetActive(false);

			TPS_UI.SetActive(false);
			map_Object.SetActive(false);
			GamePlay_UI.SetActive(false);

			vehicleDestroy_Image.gameObject.SetActive(false);
			dialog_Title.sprite = missionComplete_Sprite;
		// After the tenth level LevelNo becomes 11, past the ten objectives, so the Next button
		// shown above is hidden again.
		if(GameConstants.LevelNo>=11)
		{
			next_Button.SetActive(false);
		}
		
	}

	public void MissionFailed(float time)
	{
		priceText.text = "0";

		MoPubAds.showBanner ();
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		playerCar_UI.SetActive(false);
		playerBike_UI.SetActive(false);
		RCK_UI.SetActive(false);
		TPS_UI.SetActive(false);
		map_Object.SetActive(false);
		GamePlay_UI.SetActive(false);
		next_Button.SetActive(false);
		GameOver_AudioSource.clip = missionFailed_AudioClip;
		GameOver_AudioSource.Play();
		StartCoroutine(GameoverDialog_Enable(time));

	}

	// code added For Dialog Box

	public void Review_Button_OnClick()
	{
		AGameUtils.rateUsLink ();
		PlayerPrefs.SetInt ("israted",1);
	}

	public void Cancel_Button_OnClick()
	{
		rateUs_Dialogue.SetActive (false);
	}

}
