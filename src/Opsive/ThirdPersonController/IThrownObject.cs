using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Interface which specifies if the object has been thrown. This may be useful to pause a particle emitter while being thrown followed by resuming it when it has landed.
    /// </summary>
    public interface IThrownObject
    {
        /// <summary>
        /// Apply the force to the object to make it 'throw'.
        /// </summary>
        /// <param name="force">The amount of force to apply to the object.</param>
        /// <param name="torque">The amount of torque to apply to the object.</param>
        void ApplyThrowForce(Vector3 force, Vector3 torque);
    }
}
