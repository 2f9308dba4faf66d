/*
 * Loads the MainMenu scene and checks what a launch sets up, the exit dialogue, the store link,
 * and level selection: how the stored unlock level decides which picks are allowed and how Select
 * loads GamePlay at the chosen level. OpenLevelSelection presses Play and runs one frame, after
 * which the level-selection script on LS_UI is active and the menu camera is off.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu and level selection.
/// </summary>
public class MainMenuTests : GameTest
{
	/// <summary>
	/// Looked up again on each use, so each one reads the current scene.
	/// </summary>
	static LevelSelectionScript Selection => Get<LevelSelectionScript>("LS_UI");
	static MainMenuScript Menu => Get<MainMenuScript>("MainMenuCamera");

	// Play on the main menu.
	static void OpenLevelSelection()
	{
		Load("MainMenu");
		Menu.Next_Button_OnClick();
		Engine.Frame();
	}

	[Fact]
	public void LaunchSetsUpAdsBalanceAndShowsTheMainMenu()
	{
		// A first launch shows the banner at the bottom, loads the start interstitial and saves a
		// balance of 500.
		Load("MainMenu");

		Assert.Equal(MoPubAdPosition.Bottom, MoPubAds.bannerPosition);
		Assert.True(MoPubAds.bannerShowing);
		Assert.Contains(MoPubAds._interstitialOnStartId, MoPubAds.loaded);
		Assert.Equal(500, PlayerPrefs.GetInt("pricemoney"));
		Assert.True(Shows("MM_UI"));
		Assert.False(Shows("LS_UI"));
		Assert.True(Shows("RemoveAdsButton"));
	}

	[Fact]
	public void LaunchKeepsASavedBalanceAndHidesRemoveAdsOnceBought()
	{
		// A saved balance is kept, and a remove-ads flag of 1 hides the button.
		PlayerPrefs.SetInt("pricemoney", 800);
		PlayerPrefs.SetInt(MoPubAds._RemoveAdString, 1);
		Load("MainMenu");

		Assert.Equal(800, PlayerPrefs.GetInt("pricemoney"));
		Assert.False(Shows("RemoveAdsButton"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogueWhereNoClosesAndYesQuits()
	{
		Load("MainMenu");
		// The key is read during the next frame, so Frame has to come after PressKey.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();

		Assert.True(Shows("ExitDialogue"));
		Assert.Contains(MoPubAds._interstitialOnStartId, MoPubAds.shown);
		Menu.Exit_No_OnClick();
		Assert.False(Shows("ExitDialogue"));
		Assert.False(Application.hasQuit);
		Menu.Exit_Yes_OnClick();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void MoreAppsOpensTheDevelopersStorePage()
	{
		Load("MainMenu");
		Menu.MoreApps_Button_OnClick();

		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.openedURL);
	}

	[Fact]
	public void PlayOpensLevelSelectionWithLevelOneUnlocked()
	{
		OpenLevelSelection();

		Assert.True(Shows("LS_UI"));
		Assert.False(Shows("MM_UI"));
		Assert.False(Get<Camera>("MainMenuCamera").enabled);
		Assert.False(Menu.enabled);
		// While level selection is open the lights stop blinking (no change over 0.25 s) and the
		// siren is muted.
		bool red = Shows("RedLight");
		Engine.Run(0.25f);
		Assert.Equal(red, Shows("RedLight"));
		Assert.True(Get<AudioSource>("PoliceSiren").mute);
		Assert.Contains(MoPubAds._interstitialOnStartId, MoPubAds.shown);
		// Opening level selection saves an unlock level of 1, so only level 1 is unlocked.
		Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel"));
		Assert.False(Shows("Locked1"));
		Assert.True(Shows("Locked2"));
	}

	[Fact]
	public void AStoredUnlockLevelBeyondTheGridUnlocksEveryLevel()
	{
		// Every one of the ten levels is unlocked when the stored value is larger than 10, and
		// nothing fails.
		PlayerPrefs.SetInt("unlocklevel", 15);
		OpenLevelSelection();

		for (int level = 1; level <= 10; level++)
			Assert.False(Shows("Locked" + level));
	}

	[Fact]
	public void PickingALevelSetsLevelNoOnlyWhenUnlocked()
	{
		// With unlock level 3, picking level 4 keeps LevelNo at 3 and shows the locked dialog.
		PlayerPrefs.SetInt("unlocklevel", 3);
		OpenLevelSelection();

		Selection.LevelNumber_Selected(Find("3"));
		Assert.Equal(3, GameConstants.LevelNo);
		Assert.False(Shows("LockedDialog"));
		Selection.LevelNumber_Selected(Find("4"));
		Assert.Equal(3, GameConstants.LevelNo);
		Assert.True(Shows("LockedDialog"));
		Selection.Ok_Button_OnClick();
		Assert.False(Shows("LockedDialog"));
	}

	[Fact]
	public void SelectShowsLoadingAndLoadsTheGamePlayAtLevelNo()
	{
		PlayerPrefs.SetInt("unlocklevel", 2);
		OpenLevelSelection();
		Selection.LevelNumber_Selected(Find("2"));
		Selection.Select_Button_OnClick();

		// The loading image shows at once; the scene itself changes on the next frame.
		Assert.True(Shows("LoadingImage"));
		Engine.Frame();
		Assert.Equal("GamePlay", Engine.loadedScene);
		Assert.True(Shows("LevelObjective2"));
	}

	[Fact]
	public void BackAndEscapeFromLevelSelectionBringTheMainMenuBack()
	{
		Load("MainMenu");
		// Both the Back button and Escape bring the menu back. After that the lights blink again,
		// with red and blue showing one at a time.
		foreach (bool escape in new[] { false, true })
		{
			Menu.Next_Button_OnClick();
			Engine.Frame();
			if (escape)
				Engine.PressKey(KeyCode.Escape);
			else
				Selection.Back_Button_OnClick();
			Engine.Frame();

			Assert.True(Shows("MM_UI"));
			Assert.False(Shows("LS_UI"));
			Assert.True(Get<Camera>("MainMenuCamera").enabled);
			Assert.True(Menu.enabled);
			bool red = Shows("RedLight");
			Engine.Run(0.25f);
			Assert.NotEqual(red, Shows("RedLight"));
			Assert.NotEqual(Shows("RedLight"), Shows("BlueLight"));
			Assert.False(Shows("ExitDialogue"));
		}
	}
}
