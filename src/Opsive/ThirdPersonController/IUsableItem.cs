using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which manages using an item.
    /// </summary>
    public interface IUsableItem
    {
        /// <summary>
        /// Try to use the item. For example if an item is a gun then try to fire, if the item is a health object then heal the owner.
        /// </summary>
        /// <returns>Returns true if the item has been used. For example the gun will fire if a bullet exists.</returns>
        bool TryUse();

        /// <summary>
        /// The maximum distance that the item can be used.
        /// </summary>
        /// <returns>The max distance that the item can be used.</returns>
        float MaxUseDistance();

        /// <summary>
        /// Checks to see if the item can be used.
        /// </summary>
        /// <returns>True if the item can be used.</returns>
        bool CanUse();

        /// <summary>
        /// Is the item currently being used?
        /// </summary>
        /// <returns>Returns true if the item is being used.</returns>
        bool InUse();

        /// <summary>
        /// Attempt to stop using the item.
        /// </summary>
        void TryStopUse();

        /// <summary>
        /// An action has completed.
        /// </summary>
        void Used();
    }
}
