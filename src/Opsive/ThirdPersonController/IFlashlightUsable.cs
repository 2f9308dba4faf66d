using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which manages using a flashlight.
    /// </summary>
    public interface IFlashlightUsable
    {
        /// <summary>
        /// The flashlight item has been interacted with.
        /// </summary>
        void ToggleFlashlight();

        /// <summary>
        /// The player has aimed which means that the flashlights should be turned on or off.
        /// </summary>
        /// <param name="activate">Activate the flashlight?</param>
        void ActivateFlashlightOnAim(bool activate);
    }
}
