/*
 * Tracks the player's health and kill count during on-foot levels. Police bullets call Demage,
 * which takes one point off health, sets the health bar fill and flashes a blood overlay that
 * Update then fades. When Update sees the bar empty while the game is not over, it sends OnDeath
 * to the character components and runs GameOver and then MissionFailed, which switch to a death
 * camera, play the death sound and hand off to gameOverScript. Each killed police man calls
 * setKillCount, which counts toward the level's target and unlocks the dummy vehicles' colliders
 * once the target is reached.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace Opsive.ThirdPersonController
{
	
    public class Player : MonoBehaviour
	{
		//local variables
		public GamePlayScript gamePlayScript;
		public GameOverScript gameOverScript;
		public float totalHealth = 100;
		public float currentHealth;
		public float fadeTime = 2f;
		public Image healthBar_Sprite;
		public Camera playerCamera;
		public Camera playerDeathCamera;

		public GameObject bloodSpread_sprite;
		public Image bloodDemage_Sprite;
		AudioSource playerAudioSource_Component;
		public AudioClip playerDeathSound;
		Color crossfadeColor;
		/// <summary>
		/// Set to 1 by each hit and lowered by Time.deltaTime in every Update, so only the first
		/// 0.2 s after a hit is visible.
		/// </summary>
		private float fadeValue;

		public Text currentKills_Text;
		public Text totalKills_Text;
		/// <summary>
		/// Kill target for the current level, read in Start; setKillCount never counts past it.
		/// </summary>
		int totalKills = 0;
		int currentKills = 0;
		/// <summary>
		/// The colliders on these dummy vehicles are switched on only when the kill target is met;
		/// any of them may be left unassigned.
		/// </summary>
		public GameObject dummyCar;
		public GameObject dummyCar2;
		public GameObject dummyBike;
		public GameObject dummyPoliceCar;
		

		// Use this for initialization
		void Start()
		{
			currentHealth = totalHealth;
			

			// The AudioSource is cached here for the death sound; if it is missing, this only logs
			// and Start carries on.
			if ((playerAudioSource_Component = GetComponent<AudioSource>()) == null)
			{
				Debug.Log("there is no Audio Source Component add to this object: " + gameObject.name);
			}

			 // LevelNo is 1-based, so level 1 reads index 0; LevelNo must lie between 1 and the
			 // array length.
			 totalKills = LevelConstans.totalKills[GameConstants.LevelNo-1];
			 totalKills_Text.text = "/"+ totalKills;
			 currentKills_Text.text = currentKills.ToString();

			// The blood overlay starts fully transparent, fading over fadeTime.
			crossfadeColor = new Color(1f, 1f, 1f, 0f);
			bloodDemage_Sprite.CrossFadeColor(crossfadeColor, fadeTime, true, true);
		}

 

		// Update is called once per frame
		void Update()
		{
			
		
			// Death is detected from the bar fill, not from currentHealth. GameOver sets
			// isGameOver, so this branch runs once.
			if (healthBar_Sprite.fillAmount == 0 && !GameConstants.isGameOver)
			{
				gameObject.GetComponentInChildren<CharacterIK>().OnDeath();
				gameObject.GetComponentInChildren<ItemHandler>().OnDeath();
				gameObject.GetComponentInChildren<ControllerHandler>().OnDeath();
				gameObject.GetComponentInChildren<RigidbodyCharacterController>().OnDeath();
				gameObject.GetComponentInChildren<AnimatorMonitor>().OnDeath();
				gameObject.GetComponentInChildren<Inventory>().OnDeath();
				// The ragdoll is started with zero vectors for both of its arguments.
				gameObject.GetComponentInChildren<CharacterRagdoll>().OnDeath(Vector3.zero,Vector3.zero);

				GameOver();
			}

			// A hit sets fadeValue to 1, giving an alpha of 0.2 that fades to 0 over 0.2 s as
			// fadeValue drops below 0.8.
			fadeValue -= Time.deltaTime;
			crossfadeColor = new Color(1f, 1f, 1f, Mathf.Clamp01(fadeValue - 0.8f));

			bloodDemage_Sprite.CrossFadeColor(crossfadeColor, 0.2f, true, true);


		}

		/// <summary>
		/// MissionFailed starts this; it waits 1.5 s after death, then shows the blood spread and
		/// plays its animation.
		/// </summary>
		IEnumerator BloodIsComing()
		{
			yield return new WaitForSeconds(1.5f);

			bloodSpread_sprite.SetActive(true);
			bloodSpread_sprite.GetComponent<Animation>().Play();
		}


		public void Demage(float bulletImpact)
		{
			currentHealth--;

			// Each hit removes one point, whatever bulletImpact is. The bar shows currentHealth
			// out of totalHealth, so from 100 it empties on the hundredth hit.
			healthBar_Sprite.fillAmount = currentHealth / totalHealth;

			// The overlay flashes to full alpha over 0.1 s; from the next frame Update retargets
			// it to fadeValue minus 0.8.
			fadeValue = 1f;
			crossfadeColor = new Color(1f, 1f, 1f, fadeValue);
			bloodDemage_Sprite.CrossFadeColor(crossfadeColor, 0.1f, true, true);
		}

		void GameOver()
		{
			Debug.Log("Game is Over");
			// isGameOver also stops PoliceMan.StartFiring from spawning more bullets.
			GameConstants.isGameOver = true;
			GameConstants.isPlayerKilled = true;

			MissionFailed();

		}

		void MissionFailed()
		{
			Debug.Log("Mission Failed");

			GameConstants.isPlayerKilled = true;


			playerAudioSource_Component.clip = playerDeathSound;
			playerAudioSource_Component.Play();


			gameOverScript.MissionFailed( 3.5f);

			playerCamera.gameObject.SetActive(false);
			// The death camera is placed 3 units above and 3 units along world z from the live
			// camera before it takes over.
			playerDeathCamera.transform.position = new Vector3(playerCamera.transform.position.x, playerCamera.transform.position.y + 3, playerCamera.transform.position.z + 3);
			playerDeathCamera.gameObject.SetActive(true);

			// Loops a slow, linear ping-pong rotation of the death camera, with one pass every 15
			// s.
			iTween.RotateTo(playerDeathCamera.gameObject, iTween.Hash("y", playerDeathCamera.transform.position.y + 1, "time", 15, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
			StartCoroutine(BloodIsComing());

		}

		void MissionSuccessful()
		{
		}

		/// <summary>
		/// With a target of 5, the fifth call enables the vehicle colliders and any later call
		/// changes nothing, because the outer check fails.
		/// </summary>
		public void setKillCount()
		{
			if (currentKills < totalKills)
			{
				 currentKills++;
				 currentKills_Text.text = currentKills.ToString();
				if (currentKills == totalKills)
				{
					if (dummyCar != null)
					{
						dummyCar.transform.GetComponent<BoxCollider>().enabled = true;
					}
					if (dummyCar2 != null)
					{
					dummyCar2.transform.GetComponent<BoxCollider>().enabled = true;
					}
					if (dummyBike != null)
					{
						dummyBike.transform.GetComponent<BoxCollider>().enabled = true;
					}
					if (dummyPoliceCar != null)
					{
						dummyPoliceCar.transform.GetComponent<BoxCollider>().enabled = true;
					}

				}
			}

		}





	}
}
