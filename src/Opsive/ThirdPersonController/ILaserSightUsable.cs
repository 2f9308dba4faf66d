using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which manages using a laser sight.
    /// </summary>
    public interface ILaserSightUsable
    {
        /// <summary>
        /// The laser sight item has been interacted with.
        /// </summary>
        void ToggleLaserSight();

        /// <summary>
        /// The player has aimed which means that the laser sights should be turned on or off.
        /// </summary>
        /// <param name="activate">Activate the laser sight?</param>
        void ActivateLaserSightOnAim(bool activate);
    }
}
