using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which managages interacting with the owner of the object.
    /// </summary>
    public interface IInteractableTarget
    {
        /// <summary>
        /// Returns true if the interactiom is ready to be started.
        /// </summary>
        /// <returns>Can the interaction be started?</returns>
        bool IsInteractionReady();

        /// <summary>
        /// Interact with the target.
        /// </summary>
        void Interact();
    }
}
