/*
 * Runs one police NPC. Start sets the animator to walking or idle according to policeType. Each
 * Update, while the NPC is alive, compares the distance to the player with areaRange. Inside that
 * range it switches to firing, pauses the hoMove path for walking police, faces the player and
 * calls StartFiring. StartFiring fires on a random roll and gives each bullet currentBulletImpact.
 * Outside the range it goes back to its starting animation. DoDemage shrinks the health bar, and
 * Enemy_Killed reports the kill to Player, plays the death and removes the NPC after 5 s.
 */
using UnityEngine;
namespace Opsive.ThirdPersonController
{
	public class PoliceMan : MonoBehaviour
	{

		/// <summary>
		/// Picks which animator bool Start turns on and which Update branch drives this NPC.
		/// </summary>
		public enum PoliceType
		{
			walking,
			idle
		}

		public PoliceType policeType;

		public Transform player;
		public Player playerScript;

		public GameObject projectileBullet;
		public GameObject firePoint;
		public GameObject policeHealthBackground;
		public GameObject policeHealthSprite;
		public GameObject muzzel_Particle;
		public GameObject muzzelPoint;

		public float currentFireRate;
		/// <summary>
		/// Start copies this into currentHealth. A later Set_Health changes only the divisor
		/// DoDemage uses for the bar.
		/// </summary>
		public float maxHealth;
		public float currentHealth;
		public float currentBulletImpact;

		/// <summary>
		/// Distance in world units within which the NPC stops its idle or walk and starts firing.
		/// </summary>
		public float areaRange = 30;

		public float currentBulletSpeed = 30;

		/// <summary>
		/// Rewritten by Update every frame; while true, the whole body turns to face the player.
		/// </summary>
		public bool isFiringStart = false;
		Animator policeAnimator_Component;

		public AudioClip fire_Sound;
		public AudioClip death_Sound;
		AudioSource policeAudioSource_Component;
		RaycastHit hit;
		Ray ray;
		/// <summary>
		/// Set by Enemy_Killed. It stops facing, range checks and firing.
		/// </summary>
		public bool isDead = false;

		void Start()
		{
			if ((policeAnimator_Component = GetComponent<Animator>()) == null)
			{
				Debug.Log("there is no Animator Component attached to: " + gameObject.name);
			}

			if ((policeAudioSource_Component = GetComponent<AudioSource>()) == null)
			{
				Debug.Log("there is no AudioSource Component attached to: " + gameObject.name);
			}

			currentHealth = maxHealth;

			if (policeType == PoliceType.walking)
			{
				policeAnimator_Component.SetBool("isWalking", true);
			}

			if (policeType == PoliceType.idle)
			{
				policeAnimator_Component.SetBool("isIdle", true);
			}
		}

		void Update()
		{
			// The health bar background is turned toward the player so it stays readable while the
			// NPC lives.
			if (policeHealthSprite != null )
			{
				if(!isDead)
				policeHealthBackground.transform.LookAt(player);
			}

			if (isFiringStart)
			{
				if (!isDead)
					transform.LookAt(player);

			}

			// for walking police men - police men which have path to move any where

			if (policeType == PoliceType.walking)
			{
				if (!isDead)
				{
					// Inside range, StartFiring is called on every frame, and its random roll
					// limits how often a shot actually leaves.
					if (Vector3.Distance(transform.position, player.position) < areaRange)
					{

						policeAnimator_Component.SetBool("isWalking", false);
						policeAnimator_Component.SetBool("isFiring", true);

						// Pause freezes path following while firing. The else branch calls Resume
						// so the walk continues once the player leaves range.
						GetComponent<hoMove>().Pause();

						isFiringStart = true;
						StartFiring();


					}
					else
					{
						isFiringStart = false;

						policeAnimator_Component.SetBool("isFiring", false);
						policeAnimator_Component.SetBool("isWalking", true);
						GetComponent<hoMove>().Resume();
					}
				}
			}




			//for idle police men
			if (policeType == PoliceType.idle)
			{
				if (!isDead)
				{
					// Idle police have no path to pause, so only the animator bools change.
					if (Vector3.Distance(transform.position, player.position) < areaRange)
					{

						policeAnimator_Component.SetBool("isIdle", false);

						policeAnimator_Component.SetBool("isFiring", true);

						isFiringStart = true;
						StartFiring();
					}
					else
					{
						isFiringStart = false;

						policeAnimator_Component.SetBool("isFiring", false);
						policeAnimator_Component.SetBool("isIdle", true);
					}

				}
			}

		}

		/// <summary>
		/// The kill is reported to Player before the death animation. The whole sequence depends on
		/// the Animator found in Start.
		/// </summary>
		public void Enemy_Killed()
		{
			Debug.Log("Enemy is killed by Player ");

			if (policeAnimator_Component != null)
			{
				playerScript.setKillCount();

				policeAnimator_Component.SetBool("isDead", true);
				if (transform.GetComponent<hoMove>() != null)
				{
					transform.GetComponent<hoMove>().Pause();
				}

				policeAudioSource_Component.clip = death_Sound;
				// With linear rolloff, the death sound's volume falls off in a straight line with
				// distance from the listener.
				policeAudioSource_Component.rolloffMode = AudioRolloffMode.Linear;
				policeAudioSource_Component.Play();
				
				isDead = true;

				// The 5 s delay leaves time for the death animation and sound before the object is
				// removed.
				Destroy(gameObject, 5f);

			}

		}


		void StartFiring()
		{
			if (!GameConstants.isGameOver && !isDead)
			{
				// Random.Range with ints excludes the upper bound, so the roll is 0 to 29. Only 25
				// to 29 fire, a 5 in 30 chance per frame.
				int chancesOfEncounter = Random.Range(0, 30);

				if (chancesOfEncounter > 24)
				{
					// The fire point is aimed before the bullet spawns, so the bullet's rotation
					// and velocity point at the player.
					firePoint.transform.LookAt(player);

					GameObject newBullet = Instantiate(projectileBullet, firePoint.transform.position, firePoint.transform.rotation);

					GameObject particle = Instantiate(muzzel_Particle, muzzelPoint.transform.position, muzzelPoint.transform.rotation);
					particle.transform.GetComponent<ParticleSystem>().Play();


					// Converts the fire point's local forward into world space; at speed 30 the
					// bullet travels 30 units per second toward the player.
					newBullet.GetComponent<Rigidbody>().velocity = firePoint.transform.TransformDirection(0, 0, currentBulletSpeed);

					policeAudioSource_Component.clip = fire_Sound;
					policeAudioSource_Component.Play();


					// ProjectileBullet passes this value to Player.Demage when it hits.
					newBullet.GetComponent<ProjectileBullet>().policeBulletImpact = currentBulletImpact;

				}

			}





		}

		/// <summary>
		/// Lowers health and shrinks the bar in proportion, clamped to 0 to 1; nothing here ends
		/// the NPC's life.
		/// </summary>
		public void DoDemage(float demageAmount)
		{
			currentHealth -= demageAmount;

			// With maxHealth 100, each 20-point hit takes 0.2 off the bar, so a bar scale of 1
			// becomes 0.8, then 0.6.
			float lostFill = demageAmount / maxHealth;

			policeHealthSprite.transform.localScale = new Vector3(Mathf.Clamp01(policeHealthSprite.transform.localScale.x - lostFill), policeHealthSprite.transform.localScale.y, policeHealthSprite.transform.localScale.z);
		}

		public void Set_Health(float newHealth)
		{
			maxHealth = newHealth;
		}

		public float Get_Health()
		{
			return currentHealth;
		}
	
	}
}
