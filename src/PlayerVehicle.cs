/*
 * Controls the player's car in driving levels. In Simple mode, any non-road collision costs one
 * health, at most once per 1.5 s, with a flash. At zero health it switches to a wreck camera and
 * reports mission failed. In Hittin mode, ramming police cars counts hits and damages them until
 * maxCarHit shows the next objective. Each frame the guide arrows are aimed and the bust and
 * escape bars are updated; a full bust bar ends the game, and a full escape bar stops the chase
 * and hides the police vehicles.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerVehicle : MonoBehaviour
{

	public enum VehicleType
	{
		Simple,
		Hittin,
	}

	public VehicleType vehicleType;

	public Text MaxPoliceCar_Hit_Text;
	public Text CurrentPolice_Hit_Text;
	/// <summary>
	/// Number of police car hits needed in Hittin mode, checked by equality.
	/// </summary>
	public int maxCarHit = 5;
	/// <summary>
	/// Collisions the car can take in Simple mode before it is wrecked.
	/// </summary>
	public int healthCount = 5;
	public int currentCarHit = 0;

	public float fadeTime = 2f;
	public GamePlayScript gamePlayScript;
	public GameOverScript gameOverScript;
	public GameObject[] policeVehicles;


	public Camera vechicleCurrentCamera;
	public Camera vehicleDestroyCamera;
	public Image demageSprite;
	public Image finalDemage_Image;
	public Image policeBusted_Image;
	public Image policeEscape_Image;


	public Text carHealthText;
	Color crossfadeColor;

	private float fadeValue;
	public Text carTime;

	/// <summary>
	/// Cleared on each accepted hit and set again 1.5 s later by WaitForNext_Demage.
	/// </summary>
	private bool doDemage = true;
	/// <summary>
	/// OnTriggerStay and OnTriggerExit set this from contact with objects tagged policecar.
	/// </summary>
	private bool readyToBust;

	public GameObject area1, area2;
	public GameObject arrowToLookAtTarget, arrowToLookAtTarget2;
	public Transform targetForArrow;
	public Transform bus2ndTargetforArrow;
	public GameObject policeEscapeTimer;

	string nextObject_String = "You have successfully escape from Police. Now go to the garage and sale your Car";

	void Start()
	{
		crossfadeColor = new Color(1f, 1f, 1f, 0f);
		demageSprite.CrossFadeColor(crossfadeColor, 0.1f, true, true);
		carHealthText.text = "X " + healthCount;

		if (MaxPoliceCar_Hit_Text != null)
		{
			MaxPoliceCar_Hit_Text.text = "/" + maxCarHit;
			CurrentPolice_Hit_Text.text = "0";
		}

		// Level 3 shows the police escape timer.
		if (GameConstants.LevelNo == 3)
		{
			policeEscapeTimer.SetActive(true);

		}

	}

	// Update is called once per frame
	void Update()
	{

		if (arrowToLookAtTarget != null)
		{
			// On level 4 the main arrow points at the second target instead.
			if (GameConstants.LevelNo != 4)
			{

				arrowToLookAtTarget.transform.LookAt(targetForArrow);
			}

			else
			{
				arrowToLookAtTarget.transform.LookAt(bus2ndTargetforArrow);

			}
		}

		if (arrowToLookAtTarget2 != null)
		{

			arrowToLookAtTarget2.transform.LookAt(bus2ndTargetforArrow);
		}

		if (!GameConstants.isVehicelDemage)
		{
			// Only the part of fadeValue above 0.99 shows, so after DecreaseHealth sets it to 1
			// the overlay targets an alpha of 0.01.
			crossfadeColor = new Color(1f, 1f, 1f, Mathf.Clamp01(fadeValue - 0.99f));

			demageSprite.CrossFadeColor(crossfadeColor, 0.15f, true, true);
		}




		if (policeBusted_Image != null)
		{

			if (!GameConstants.isVehicelDemage)
			{
				if (!GameConstants.isCarBusted)
				{
						if (!GameConstants.isGamePause)
						{

						// The bars change every frame. With police in contact, the bust bar fills
						// from 0 in 200 frames and the escape bar resets. Without contact, the
						// escape bar needs 1000 frames to fill.
						if (readyToBust)
						{
							policeBusted_Image.fillAmount += 0.005f;
							policeEscape_Image.fillAmount = 0;
						}
						else
						{
							if (!readyToBust)
							{
								policeBusted_Image.fillAmount -= 0.005f;
								policeEscape_Image.fillAmount += 0.001f;
							}

						}

						// fillAmount clamps at 1, so equality is reachable. isGameOver stops this
						// block from running again after the dialog clears isCarBusted.
						if (policeBusted_Image.fillAmount == 1 && !GameConstants.isGameOver)
						{
							GameConstants.isGameOver = true;
							GameConstants.isCarBusted = true;

							gameOverScript.MissionFailed( 0.3f);
						}

						// stopChasing also halts PoliceCarChase, and the check here makes this
						// block run only once.
						if (policeEscape_Image.fillAmount == 1 && !GameConstants.stopChasing)
						{
							GameConstants.stopChasing = true;
							arrowToLookAtTarget.SetActive(true);

							DestroyPoliceVehicles();
							gamePlayScript.ShowGamePlay_Objective("Next Objective", nextObject_String);
						}



					}
				}
			}
		}

	}

	void OnCollisionEnter(Collision other)
	{
		if (vehicleType != VehicleType.Hittin)
		{

			if (other.gameObject.tag != "road")
			{
				// doDemage lets damage through at most once per 1.5 s. WaitForNext_Demage sets it
				// back. A wrecked car takes no more damage.
				if (doDemage && healthCount > 0)
				{
					doDemage = false;

					DecreaseHealth();
				}
			}

		}
		else
		{

			if (other.gameObject.tag == "policecar")
			{
				// The parent's PoliceCarMovement takes the damage. Retagging the collider to
				// civilian means each police car counts only once.
				currentCarHit++;
			
				other.transform.parent.GetComponent<PoliceCarMovement>().DoDemage();
				other.gameObject.tag = "civilian";




				Debug.Log("received demage: " + currentCarHit);
				CurrentPolice_Hit_Text.text = string.Empty + currentCarHit;
				// The third objective appears exactly when the hit count reaches maxCarHit.
				if (currentCarHit == maxCarHit)
				{

					gamePlayScript.Show_3rd_Objective();
					arrowToLookAtTarget.SetActive(true);
					area2.SetActive(true);

				}
			}
		}
	}

	void OnTriggerStay(Collider other)
	{

		if (other.gameObject.tag == "policecar")
		{
			readyToBust = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "policecar")
		{
			readyToBust = false;
		}
	}

	void DestroyPoliceVehicles()
	{
		// Only the array itself is checked for null; every element must be assigned.
		if (policeVehicles != null)
		{
			foreach (GameObject policecar in policeVehicles)
			{
				policecar.SetActive(false);
			}
		}

	}




	/// <summary>
	/// Called by Simple-mode collisions and public for other callers. Every call flashes the
	/// overlay, takes one health and restarts the 1.5 s gate.
	/// </summary>
	public void DecreaseHealth()
	{
		fadeValue = 1f;
		crossfadeColor = new Color(1f, 1f, 1f, fadeValue);
		demageSprite.CrossFadeColor(crossfadeColor, 0.1f, true, true);

		healthCount--;
		carHealthText.text = "X" + healthCount;

		// Setting isVehicelDemage stops the overlay fade and the bust and escape logic in Update.
		if (healthCount < 1)
		{
			GameConstants.isVehicelDemage = true;
			
			fadeValue = 0.1f;
			crossfadeColor = new Color(1f, 1f, 1f, fadeValue);
			finalDemage_Image.CrossFadeColor(crossfadeColor, 0.2f, true, true);


			// Copying the live camera's pose makes the switch seamless, and moving the
			// AudioListener keeps exactly one listener active.
			vehicleDestroyCamera.transform.position = vechicleCurrentCamera.transform.position;
			vehicleDestroyCamera.transform.eulerAngles = vechicleCurrentCamera.transform.eulerAngles;

			vechicleCurrentCamera.enabled = false;
			vechicleCurrentCamera.transform.GetComponent<AudioListener>().enabled = false;
			vehicleDestroyCamera.enabled = true;
			vehicleDestroyCamera.transform.GetComponent<AudioListener>().enabled = true;
			// The wreck camera drifts 4 units along world z and back, with each pass taking 5 s.
			iTween.MoveTo(vehicleDestroyCamera.gameObject, iTween.Hash("z", vehicleDestroyCamera.transform.position.z + 4, "time", 5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));

			GameConstants.isVehicelDemage = true;

		

			gameOverScript.MissionFailed(1.5f);

		}


		StartCoroutine(WaitForNext_Demage());
	}

	IEnumerator WaitForNext_Demage()
	{
		yield return new WaitForSeconds(1.5f);
		doDemage = true;

	}
}
