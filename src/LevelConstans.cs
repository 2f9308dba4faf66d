/*
 * Per-level kill targets, indexed by level number minus one, matching the kill objectives.
 */
using UnityEngine;

public class LevelConstans : MonoBehaviour {

	public LevelConstans()
	{}

	public static int[] totalKills = new int[]{0,0,0,5,0,0,4,4,4,0};
}
