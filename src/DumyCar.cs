using UnityEngine;

/// <summary>
/// A car the player can get into; the scripts reset firstTimeInside whenever a level is left.
/// </summary>
public class DumyCar : MonoBehaviour {

	public static bool firstTimeInside = true;
}
