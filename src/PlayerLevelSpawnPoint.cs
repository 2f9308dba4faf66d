/*
 * On Start, moves the player model to spawnPoints[LevelNo - 1] and copies that point's position
 * and rotation, so array order must follow level numbers.
 */
using UnityEngine;


public class PlayerLevelSpawnPoint : MonoBehaviour
{

	public  GameObject[] spawnPoints;
	public GameObject playerModel;
	int newLevel_Number;

	// Use this for initialization
	void Start()
	{

		newLevel_Number = GameConstants.LevelNo;
		SetPlayer_NewPosition();

	}
	void SetPlayer_NewPosition()
	{

		playerModel.transform.position = spawnPoints[newLevel_Number - 1].transform.position;
		playerModel.transform.eulerAngles = spawnPoints[newLevel_Number -1].transform.eulerAngles;
	}

}
