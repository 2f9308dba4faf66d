using UnityEngine;

/// <summary>
/// Store links used by the menus and dialogs.
/// </summary>
public class AGameUtils {

	// Opens this game's store page so the player can rate it.
	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}
}
