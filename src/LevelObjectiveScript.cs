/*
 * Prepares one level's objective object when it becomes active. Start first switches off the
 * second third-person controller and canvas, then switches on whichever car, bike and third-person
 * objects are assigned. Every reference is null-checked, so a level leaves unused fields empty and
 * only what it assigns is touched.
 */
using UnityEngine;

public class LevelObjectiveScript : MonoBehaviour {
	public GameObject playerCar;
	public GameObject playerCar_UI;
	public GameObject RCK_UI;
	public GameObject PlayerBike;
	public GameObject MCK_UI;
	public GameObject TPS_Player_Controller;
	public GameObject TPS_Canvas_UI;
	public GameObject TPS_Player_Controller2;
	public GameObject TPS_Canvas_UI2;


	// Use this for initialization
	void Start () {

		FirstTimeDisable ();
		EnabelRequirdObjects ();
		


	}
	
	// Update is called once per frame
	void Update () {


	}

	public void FirstTimeDisable()
	{
		if (TPS_Canvas_UI2 != null) {
			TPS_Canvas_UI2.SetActive(false);
		}
		if(TPS_Player_Controller2!=null)
		{
			TPS_Player_Controller2.SetActive(false);
		}
	}
	public void EnabelRequirdObjects()
	{
		
		if(playerCar!=null)
		{
			playerCar.SetActive(true);
		}
		if(playerCar_UI!=null)
		{
			playerCar_UI.SetActive(true);
		}
		if(RCK_UI!=null)
		{
			RCK_UI.SetActive(true) ;
			
		}		
		if(PlayerBike!=null)
		{
			PlayerBike.SetActive(true);
		}
		if(MCK_UI!=null)
		{
			MCK_UI.SetActive(true) ;
		}
		
		if(TPS_Canvas_UI!=null)
		{
			TPS_Canvas_UI.SetActive(true);
		}
		
		if(TPS_Player_Controller!=null)
		{
			TPS_Player_Controller.SetActive(true);
		}
	}
	
}
