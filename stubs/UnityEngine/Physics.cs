// Stand-in for the Unity engine (not available here): physics components with no simulation. Velocity,
// rpm and isGrounded are what the host's part sets; AddForce sums what it is given in the frame.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass, velocity;
        /// <summary>The forces added in this frame; the loop clears it at each frame's start.</summary>
        public Vector3 force;

        public void AddForce(Vector3 force, ForceMode mode) => this.force = this.force + force;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class WheelCollider : Collider
    {
        public bool isGrounded;
        public float rpm, motorTorque, brakeTorque, steerAngle;
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
