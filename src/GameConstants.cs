using UnityEngine;

/// <summary>
/// State the MainMenu and GamePlay scenes share: the level being played and the flags that say
/// how the last mission went.
/// </summary>
public class GameConstants
{
	public static int LevelNo = 1;
	// The first launch shows the main menu; Next clears it so the menu opens on level selection.
	public static bool goToHome = true;
	public static bool isGameOver;
	public static bool isGamePause;
	public static bool isLevelComplete;
	public static bool isLevelTimeUp;
	public static bool isLevelWrongKill;
	public static bool isPlayerKilled;
	public static bool isVehicelDemage;
	public static bool isCarBusted;
	public static bool stopChasing;
}
