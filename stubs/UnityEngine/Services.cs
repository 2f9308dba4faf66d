// Stand-in for the Unity engine's services that the scripts call: Time, Debug, PlayerPrefs (in
// memory), Input, Application (which logs and remembers what it was asked), coroutine waits and
// scene loading. Scene names are built by the builders registered with Engine.AddScene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Application
	{
		public static string identifier => "com.example.policechase";
		public static string openedURL;
		public static bool hasQuit;

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
			openedURL = url;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			hasQuit = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation { }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The named scene replaces the current one at the next frame.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.Load(sceneName);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.Load(sceneName);
			return new AsyncOperation();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	// The scripts only import this namespace; this type lets the import resolve.
	public interface ISocialPlatform { }
}

namespace UnityEngine.UI
{
	/// <summary>
	/// A UI element's colour; a cross-fade sets the target colour at once.
	/// </summary>
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			color = targetColor;
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1f;

		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp01(value);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}
}
