/*
 * Drives the end-of-mission script in the GamePlay scene through wins, failures and the dialog
 * buttons, then checks saved preferences, dialog widgets, music and scene changes. Each test calls
 * Load first; its optional second argument is the level number. End and Title are
 * expression-bodied, so each use fetches afresh from whatever scene is loaded. Delayed steps are
 * advanced with Engine.Run or Engine.Frame before their results are checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// After the mission.
/// </summary>
public class MissionEndTests : GameTest
{
	static GameOverScript End => Get<GameOverScript>("GamePlay");
	/// <summary>
	/// The dialog's sprite name tells the success dialog and each failure cause apart.
	/// </summary>
	static string Title => Get<Image>("DialogTitle").sprite.name;

	[Fact]
	public void MissionCompletePaysUnlocksAndPlaysTheCompleteDialog()
	{
		// Starting from 500, a level 2 win adds the 1000 prize shown in PrizeText, giving 1500,
		// and sets the unlock level to 3, one past the level won.
		PlayerPrefs.SetInt("pricemoney", 500);
		Load("GamePlay", 2);
		End.MissionSuccessful();

		Assert.Equal(1500, PlayerPrefs.GetInt("pricemoney"));
		Assert.Equal("1000", Text("PrizeText"));
		Assert.Equal(3, PlayerPrefs.GetInt("unlocklevel"));
		Assert.True(Shows("GameOverDialog"));
		Assert.True(Shows("NextButton"));
		Assert.False(Shows("GamePlay_UI"));
		Assert.Equal("MissionComplete_Title", Title);
		AudioSource music = Get<AudioSource>("GameOverMusic");
		Assert.Equal("MissionComplete", music.clip.name);
		Assert.True(music.loop && music.isPlaying);
		Assert.True(Get<AudioSource>("GamePlayMusic").mute);
		Assert.False(Shows("RateUsDialog"));
	}

	[Fact]
	public void TheUnlockLevelOnlyRisesAndLevelTenHasNoNext()
	{
		// With 7 saved, winning level 2 would give 3, which is lower, so 7 stays; winning level 10
		// afterwards gives 11.
		PlayerPrefs.SetInt("unlocklevel", 7);
		Load("GamePlay", 2);
		End.MissionSuccessful();
		Assert.Equal(7, PlayerPrefs.GetInt("unlocklevel"));

		Load("GamePlay", 10);
		End.MissionSuccessful();
		Assert.Equal(11, PlayerPrefs.GetInt("unlocklevel"));
		Assert.False(Shows("NextButton"));
	}

	[Fact]
	public void RateUsAsksOnEveryThirdWinUntilRated()
	{
		// Only wins 3 and 6 show the dialog, the multiples of three; once the review button sets
		// the rated flag, wins 7 to 9 never show it, not even the ninth.
		for (int win = 1; win <= 6; win++)
		{
			Load("GamePlay", 1);
			End.MissionSuccessful();
			Assert.Equal(win % 3 == 0, Shows("RateUsDialog"));
		}
		End.Review_Button_OnClick();
		for (int win = 1; win <= 3; win++)
		{
			Load("GamePlay", 1);
			End.MissionSuccessful();
			Assert.False(Shows("RateUsDialog"));
		}
	}

	[Fact]
	public void FailedDialogTitleTellsTheCauseAndClearsItsFlag()
	{
		Load("GamePlay");
		(string title, bool showsWreck, System.Action cause, System.Func<bool> isSet)[] causes =
		{
			("TimesUp_Title", false, () => GameConstants.isLevelTimeUp = true, () => GameConstants.isLevelTimeUp),
			("GameOver_Title", false, () => GameConstants.isLevelWrongKill = true, () => GameConstants.isLevelWrongKill),
			("VehicleCrashed_Title", true, () => GameConstants.isVehicelDemage = true, () => GameConstants.isVehicelDemage),
			("GameOver_Title", false, () => GameConstants.isPlayerKilled = true, () => GameConstants.isPlayerKilled),
			("Busted_Title", false, () => GameConstants.isCarBusted = true, () => GameConstants.isCarBusted),
		};
		foreach ((string title, bool showsWreck, System.Action cause, System.Func<bool> isSet) in causes)
		{
			// The wreck image is switched on before each cause, so the later check proves that
			// only the crash cause keeps it and the others hide it.
			Find("VehicleDestroyImage").SetActive(true);
			cause();
			// The zero prize and hidden Next button are set at once, but the dialog appears only
			// after the 0.5 second delay has run.
			End.MissionFailed(0.5f);
			Assert.Equal("0", Text("PrizeText"));
			Assert.False(Shows("NextButton"));
			Engine.Run(0.5f);
			Assert.True(Shows("GameOverDialog"));
			Assert.Equal(title, Title);
			Assert.Equal(showsWreck, Shows("VehicleDestroyImage"));
			Assert.False(isSet());
		}

		// With several causes set, the first in order names the dialog and only it is cleared.
		GameConstants.isLevelTimeUp = GameConstants.isCarBusted = true;
		End.MissionFailed(0f);
		Engine.Frame();
		Assert.Equal("TimesUp_Title", Title);
		Assert.True(GameConstants.isCarBusted);
	}

	[Fact]
	public void NextOpensLevelSelectionWhileRestartReplaysTheLevelAndHomeOpensTheMenu()
	{
		Load("GamePlay", 2);
		End.MissionSuccessful();
		// Next stores the following level, 3, and returns to the main menu with level selection
		// open instead of loading that level.
		End.NextButton_OnClick();
		Engine.Frame();
		Assert.Equal("MainMenu", Engine.loadedScene);
		Assert.True(Shows("LS_UI"));
		Assert.Equal(3, GameConstants.LevelNo);

		Load("GamePlay", 2);
		End.MissionSuccessful();
		End.RestartButton_OnClick();
		Engine.Frame();
		Assert.Equal("GamePlay", Engine.loadedScene);
		Assert.Equal(2, GameConstants.LevelNo);
		Assert.True(Shows("LevelObjective2"));

		// Restart after a failure keeps level 2; MissionFailed has already cleared the killed
		// flag.
		GameConstants.isPlayerKilled = true;
		End.MissionFailed(0f);
		End.RestartButton_OnClick();
		Engine.Frame();
		Assert.Equal(2, GameConstants.LevelNo);
		Assert.False(GameConstants.isPlayerKilled);

		End.HomeButton_OnClick();
		Engine.Frame();
		Assert.True(Shows("MM_UI"));
		Assert.False(Shows("LS_UI"));
	}

	[Fact]
	public void RateUsReviewOpensTheStorePageAndCancelCloses()
	{
		Load("GamePlay");
		Find("RateUsDialog").SetActive(true);
		End.Review_Button_OnClick();
		// Review opens the store page for this app's identifier and saves the rated flag as 1,
		// which stops later wins from asking again.
		Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("israted"));

		End.Cancel_Button_OnClick();
		Assert.False(Shows("RateUsDialog"));
	}
}
