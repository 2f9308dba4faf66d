/*
 * Carries a police shot's impact value. On its first trigger contact it damages the object if it
 * is tagged Player, then destroys itself.
 */
using UnityEngine;
namespace Opsive.ThirdPersonController
{
	public class ProjectileBullet : MonoBehaviour
	{
		Rigidbody bullet_Rigidbody_Component;
		bool readytoAddForce = false;
		//local variables
		public float policeBulletImpact;
		void Start()
		{

			if ((bullet_Rigidbody_Component = GetComponent<Rigidbody>()) == null)
			{
				Debug.Log("there is no Rigidbody Component attached to " + gameObject.name);
			}
		}



		void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.tag == "Player")
			{

				other.transform.GetComponent<Player>().Demage(policeBulletImpact);

			}

			// The bullet is removed on any trigger it enters, not only the player.
			Destroy(gameObject);

		}
	}
}
