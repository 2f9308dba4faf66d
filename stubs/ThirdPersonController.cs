// Stand-in for the third-person controller asset's character parts that Player.cs stops when
// the player dies. Only their death calls.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	/// <summary>
	/// A part of the character that stops (is turned off) when the character dies.
	/// </summary>
	public class CharacterPart : MonoBehaviour
	{
		public void OnDeath()
		{
			enabled = false;
		}
	}

	public class CharacterIK : CharacterPart { }

	public class ItemHandler : CharacterPart { }

	public class ControllerHandler : CharacterPart { }

	public class RigidbodyCharacterController : CharacterPart { }

	public class AnimatorMonitor : CharacterPart { }

	public class Inventory : CharacterPart { }

	/// <summary>
	/// The ragdoll, off while the character lives, starts when it dies.
	/// </summary>
	public class CharacterRagdoll : MonoBehaviour
	{
		public void OnDeath(Vector3 force, Vector3 position)
		{
			enabled = true;
		}
	}
}
