using UnityEngine;

namespace Opsive.ThirdPersonController.Demos.Adventure
{
    /// <summary>
    /// The quality of the water in the RealisticWater prefab.
    /// </summary>
    public enum WaterQuality
    {
        /// <summary>
        /// The numeric values must match the RealisticWater material's quality settings, not just
        /// their order.
        /// </summary>
        High = 2,       // The 'High' quality setting in the RealisticWater material.
        Medium = 1,     // The 'Medium' quality setting in the RealisticWater material.
        Low = 0         // The 'Low' quality setting in the RealisticWater material.
    }
}
