/*
 * Applies the drive, brake and steer values from Car to this object's WheelCollider and turns an
 * optional visual model to match. Flags decide which inputs the wheel takes. Start records the
 * model's rest rotation, and UpdateWheel combines it with steering and accumulated spin.
 */
using UnityEngine;
using System;

[Serializable]public class Wheel : MonoBehaviour
{
    public bool steerable                   = false;                        
    public bool motorised                   = true;                         
    public bool affectedByHandbrake         = true;  
    private float motorBrake                = 20;                           
    public Transform wheelObject;                                           
    private Quaternion originalRotation;                                    
    private Quaternion accumSpinRotation;                                   

    void Start()
    {
        if (wheelObject) {                                                  
            originalRotation = wheelObject.transform.localRotation;
			accumSpinRotation = Quaternion.identity;                                        
        }
    }

    public virtual void UpdateWheel                                         
    (float handbrake, float motor, float brake, float steer) 
	{
        var col = (WheelCollider)collider;                                  
        
        if (motorised)
            col.motorTorque     = motor;
        // The handbrake replaces the brake value only when it is stronger.
        if (affectedByHandbrake && handbrake > brake)
            brake               = handbrake;
        
		col.brakeTorque         = brake;
		// Near-zero motor torque adds motorBrake as engine drag, so coasting wheels slow down.
		if ((motor < 1f) && (motor > -1f)) col.brakeTorque  += motorBrake;
        if (steerable) {
            col.steerAngle      = steer;
            if (wheelObject != null)                                        
                wheelObject.transform.localRotation =
                    originalRotation * Quaternion.Euler(0, steer, 0);
        }
		if (wheelObject != null) {
			// Converts rpm into degrees for this frame: 600 rpm is 10 rev/s, and × 360 × 0.02 s
			// gives 72 degrees.
			var spinAngle = col.rpm / 60 * 360 * Time.deltaTime;            
			accumSpinRotation *= Quaternion.Euler(spinAngle, 0, 0);         
			wheelObject.transform.localRotation =
				(steerable ? wheelObject.transform.localRotation : originalRotation) * accumSpinRotation;
		}
    }
}
