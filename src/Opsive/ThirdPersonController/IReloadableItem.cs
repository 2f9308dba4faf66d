using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which manages reloading an item.
    /// </summary>
    public interface IReloadableItem
    {
        /// <summary>
        /// Reload the item.
        /// </summary>
        void StartReload();

        /// <summary>
        /// Is the item currently reloading?
        /// </summary>
        /// <returns>Returns true if the item is reloading.</returns>
        bool IsReloading();

        /// <summary>
        /// Attempt to stop reloading the item.
        /// </summary>
        void TryStopReload();
    }
}
