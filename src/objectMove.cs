/*
 * Drives a body forward each frame at currentSpeed. Arrow keys and Space steer or change the
 * speed, and with no speed input the speed drifts back toward defaultSpeed. Speed is always
 * clamped between minSpeed and maxSpeed. FixedUpdate pushes the rigidbody downward while any child
 * Wheel's collider is grounded, and the push grows with velocity.
 */
using System;
using UnityEngine;

[Serializable]
public class objectMove : MonoBehaviour
{
    public float turnSpeed = 10;

    /// <summary>
    /// Filled once in Start. FixedUpdate casts each entry's collider to WheelCollider.
    /// </summary>
    private Component[] wheels;

    public float massCenterY = -0.1f;

    public float downPressureFactor = 0.5f;

    public float defaultSpeed = 20f;

    public float maxSpeed = 25f;

    public float minSpeed = 5f;

    public float maxAcceleration = 5f;

    public float currentSpeed = 20f;

    /// <summary>
    /// Units per second removed while Space is held, for example 1.2 at a deltaTime of 0.02.
    /// </summary>
    private int Brake = 60;

    public virtual void Start()
    {
        this.wheels = this.GetComponentsInChildren(typeof(Wheel));
        this.rigidbody.centerOfMass = new Vector3(0, this.massCenterY, 0);
    }

    public virtual void Update()
    {
        // The move runs before input is read, so a speed change takes effect next frame.
        this.transform.Translate(Vector3.forward * Time.deltaTime * this.currentSpeed);
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Holding Up lets Left and Right both apply in the same frame, and their equal
            // rotations cancel.
            this.currentSpeed += this.maxAcceleration * Time.deltaTime;
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                // The turn rate scales with currentSpeed, so turning is faster at higher speed.
                this.transform.Rotate(Vector3.down * this.turnSpeed * Time.deltaTime * this.currentSpeed);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                this.transform.Rotate(Vector3.up * this.turnSpeed * Time.deltaTime * this.currentSpeed);
            }
        }
        else
        {
            // Without Up, the else-if chain allows only one action per frame, in the order Left,
            // Right, Down, Space, then drift.
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                this.transform.Rotate(Vector3.down * this.turnSpeed * Time.deltaTime * this.currentSpeed);
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                this.transform.Rotate(Vector3.up * this.turnSpeed * Time.deltaTime * this.currentSpeed);
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                this.currentSpeed -= this.maxAcceleration * Time.deltaTime;
            }
            else if (Input.GetKey(KeyCode.Space))
            {
                this.currentSpeed -= this.Brake * Time.deltaTime;
            }
            else if (this.currentSpeed > this.defaultSpeed)
            {
                this.currentSpeed -= this.maxAcceleration * Time.deltaTime;
                // Clamping at defaultSpeed stops the drift from overshooting. For example, 24
                // minus 5×0.02 gives 23.9, which stays within 20 to 25.
                this.currentSpeed = Mathf.Clamp(this.currentSpeed, this.defaultSpeed, this.maxSpeed);
            }
            else
            {
                this.currentSpeed += this.maxAcceleration * Time.deltaTime;
                // For example, 19.95 plus 0.1 gives 20.05, which is clamped down to 20.
                this.currentSpeed = Mathf.Clamp(this.currentSpeed, this.minSpeed, this.defaultSpeed);
            }
        }
        // The final clamp bounds the Down, Space and Up-accelerate results to the range 5 to 25.
        this.currentSpeed = Mathf.Clamp(this.currentSpeed, this.minSpeed, this.maxSpeed);
    }

    public virtual void FixedUpdate()
    {
        bool grounded = false;
        // The loop stops at the first grounded wheel, because one is enough.
        foreach (Wheel wheel in this.wheels)
        {
            WheelCollider col = (WheelCollider)wheel.collider;
            if (col.isGrounded)
            {
                grounded = true;
                break;
            }
        }
        if (grounded)
        {
            Vector3 force = new Vector3(0, 0, 0);
            // At speed 10, 10^1.2 is about 15.85, and times 0.5 that gives a force of about -7.9.
            force.y = -Mathf.Pow(this.rigidbody.velocity.magnitude, 1.2f) * this.downPressureFactor;
            // The -70 floor is reached from a speed of about 61 upward.
            force.y = Mathf.Max(force.y, -70);
            this.rigidbody.AddForce(force, ForceMode.Acceleration);
        }
    }
}
