using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state and the game's shared state are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a first launch: no saved preferences, GameConstants as at start,
/// normal time, no ads loaded or shown.
/// </summary>
public abstract class GameTest
{
	static GameTest()
	{
		Scenes.Register();
	}

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		foreach (FieldInfo flag in typeof(GameConstants).GetFields())
			if (flag.FieldType == typeof(bool))
				flag.SetValue(null, false);
		GameConstants.goToHome = true;
		GameConstants.LevelNo = 1;
		Time.timeScale = 1f;
		MoPubAds.bannerShowing = false;
		MoPubAds.loaded.Clear();
		MoPubAds.shown.Clear();
		Application.openedURL = null;
		Application.hasQuit = false;
	}

	// Loads a scene at a level and runs its first frame.
	protected static void Load(string scene, int level = 1)
	{
		GameConstants.LevelNo = level;
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	protected static GameObject Find(string name) => Engine.Find(name);

	protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

	protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

	protected static bool Shows(string name) => Engine.Find(name).activeInHierarchy;
}
