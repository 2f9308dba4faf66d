using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which manages interacting with an object. For example a door can implement this interface so interactions can cause the door to open and close.
    /// </summary>
    public interface IInteractable
    {
        /// <summary>
        /// Returns the ID of the interactable. The ID can be used to specify how the interactable should be used.
        /// For example a locker may have an ID of Take or Store to determine if the object takes the object or stores one.
        /// The ID can also be used to animate. The AbilityInteractableMotion supports having a different animation for each interactable.
        /// </summary>
        /// <returns>The ID of the interactable.</returns>
        int GetInteractableID();

        /// <summary>
        /// Specifies whether the interactable may be currently interacted with.
        /// </summary>
        /// <returns>Can the interactor interact with the interactable?</returns>
        bool CanInteract();

        /// <summary>
        /// Does the object require the target interactor position?
        /// </summary>
        /// <returns>Should the interactor move to the target interactor position?</returns>
        bool RequiresTargetInteractorPosition();

        /// <summary>
        /// Returns the rotation that the interactor should have when interacting with the first distance interactable object.
        /// This will override the interactable distances rotation.
        /// </summary>
        /// <returns>The rotation.</returns>
        Quaternion GetTargetInteractorRotation();

        /// <summary>
        /// The position that the interactor should be positioned at before interacting with the first distance interactable object.
        /// This will override the interactable distances target position.
        /// </summary>
        /// <param name="interactorTransform">The transform of the interactor.</param>
        /// <returns>The target position.</returns>
        Vector3 GetTargetInteractorPosition(Transform interactorTransform);

        /// <summary>
        /// The interactable item has been interacted with.
        /// </summary>
        void Interact();
    }
}
