/*
 * Drives a wheeled vehicle from keyboard, device tilt and on-screen touch input, and draws a start
 * countdown and a speedometer. Start launches the countdown coroutine. FixedUpdate does nothing
 * while the countdown shows, the level is complete, time is over or fuel is empty. Otherwise each
 * physics step averages the rpm of the motorised wheels, turns it into engine rpm and torque,
 * chooses drive or brake torque, and passes handbrake, motor, brake and steer values to every
 * Wheel. ComputeAxisTorque sets curMotorRpm, and the rpm readout and the audio pitch read it later
 * in the same step.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]public class Car : MonoBehaviour
{
    public Texture2D speedOMeterDial; 
    public Texture2D speedOMeterPointer; 
    public int minAnglePointer = -90; 
    public int maxAnglePointer = 180;
    
    /// <summary>
    /// Holds the countdown text that OnGUI shows while showCountdown is true; getReady sets both.
    /// </summary>
    private string countdown = string.Empty;    
    private bool showCountdown = false;         
    public  GUIStyle customGuiStyle;

    public float motorMinTorque     = 300;  
    public float motorMaxTorque     = 475;  
    public float motorRpmRange      = 6000; 
    public float brakeStrength      = 100;  
    public float handBrakeStrength  = 500;  

    public float lowSpeedSteerAngle = 45;   
    public float highSpeedSteerAngle= 10;   
    public float highSpeed = 100;           

    public float massCenterY        = -0.1f;
    public float downPressureFactor = 0.5f; 

    float minRpm        = 500;              
    float gearRatio     = 1;                
    public float differentialRatio  = 3.42f;

    public GUIText uiSpeed;                 
    public GUIText uiMotorRpm;              

    Component[] wheels;                     
	float curMotorRpm;
    
    void Start()
    {
		StartCoroutine(getReady());
		finalCheckpoint.LvlComplete = false;
		// The wheels are cached once here, so Wheel components added to children later are never
		// driven.
		wheels = GetComponentsInChildren (typeof(Wheel));
		// Sets the centre of mass in local space; the default of -0.1 puts it just below the body
		// origin.
		rigidbody.centerOfMass = new Vector3(0, massCenterY, 0);
	}

    void FixedUpdate()
    {
		if(!showCountdown && !finalCheckpoint.LvlComplete && !JsTimer.TimeOver && Fuel.amount > 0)
		{
		// Converts m/s to km/h by multiplying by 3600 and dividing by 1000; 10 m/s gives 36 km/h.
		var speed = rigidbody.velocity.magnitude * 3600 * 0.001f;
			
		var handbrake = 0f;
		
		if(Input.GetKey("space"))
			handbrake = handBrakeStrength;							

			var motorRpm = ComputeRpmFromWheels();										
			// Steering range narrows with speed: 50 km/h with highSpeed 100 gives Lerp(45, 10,
			// 0.5) = 27.5 degrees. Lerp clamps t, so from highSpeed upward the angle stays at 10.
			var steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speed / highSpeed);		

		// Sideways tilt of the device, scaled by the speed-dependent angle.
		var steering = Input.acceleration.x;
		var steer = steering * steerAngle;

			bool grounded = false;                                    
			// Downforce is applied only when at least one wheel touches the ground.
			foreach (Wheel wheel in wheels) {                  
				var col = (WheelCollider)wheel.collider;
				if(col.isGrounded) {
					grounded = true;
					break;
				}
			}

			if(grounded) {
            
				Vector3 force = new Vector3(0, 0, 0);                    
				// Downforce grows with speed to the power 1.2. At 20 m/s, 20^1.2 is about 36.4,
				// and times 0.5 that gives -18.2. The value is clamped at -70, and Acceleration
				// mode ignores mass.
				force.y = - Mathf.Pow(rigidbody.velocity.magnitude, 1.2f) * downPressureFactor;
				force.y = Mathf.Max(force.y, -70);                          
				rigidbody.AddForce(force, ForceMode.Acceleration);
			}
			// Accelerate & break par unity keyboard lvl 3(for laptop)
			var accelerate = Input.GetAxis("Vertical") * 0.99f + CarControleNitro.currentTorque * 0.029f;

			// Holding the vertical axis burns 2 fuel units per second.
			if (Input.GetAxis ("Vertical") != 0 && Fuel.amount > 0) {
				Fuel.amount -= 2 * Time.deltaTime;
			}
			// Android accelerate & Break
			float motor 		= 0f;                                    
			var brakeTorque 	= 0f;                                    

			// Touches overwrite the keyboard value. A touch in the lower-right square sets full
			// throttle and burns fuel, and a touch in the lower-left square sets full reverse.
			foreach ( Touch touch in Input.touches ) {
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
					// Flips y, because touch positions start at the bottom left and GUI rects
					// start at the top left.
					var curPos = new Vector2 (touch.position.x, Screen.height - touch.position.y);
					var accPos1 = new Rect (Screen.width - Screen.width * 0.15f, Screen.height * 0.74f, Screen.width * 0.12f, Screen.width * 0.12f);
					
					if (accPos1.Contains (curPos) && Fuel.amount > 0) {
						accelerate = 1;
						Fuel.amount -= 2 * Time.deltaTime;
					}
					
					var brkPos1 = new Rect (Screen.width * 0.04f, Screen.height * 0.74f, Screen.width * 0.12f, Screen.width * 0.12f);
					
					if (brkPos1.Contains (curPos)) {
						accelerate = -1;
					}
				}
			}

			// normal components update(supports all)
			var accelInput = Mathf.Abs(accelerate);
			// Also refreshes curMotorRpm before the readout and the pitch use it.
			var axleTorque = ComputeAxisTorque(accelInput);                  
			// Input of 0.1 or less in magnitude gives neither motor nor brake torque, so the
			// wheels coast.
			if (Mathf.Abs(accelerate) > 0.1f) {                             
				// When the input opposes the wheel rotation, it brakes instead of driving. For
				// example, rolling forward with positive rpm while pressing -1 gives a negative
				// product, so brakeStrength applies.
				if(motorRpm * accelerate < 0)                           
					brakeTorque = brakeStrength;                        
				else
					motor = accelerate * axleTorque;                  
			}
				
			foreach (Wheel wheel in wheels)
				wheel.UpdateWheel (handbrake, motor, brakeTorque, steer);

			if(uiSpeed != null) {
				uiSpeed.text = speed.ToString ("f1") + "\tkm/h"; //speed output and symbol
			}
			if(uiMotorRpm != null) {
				// Adds minRpm so the readout shows 500 at rest.
				uiMotorRpm.text = (minRpm + curMotorRpm).ToString ("f0") + "\trpm"; // rpm output and symbol
			}
			
			// curMotorRpm is capped at motorRpmRange, so the pitch runs from 0.8 at rest to 1.6 at
			// the cap.
			audio.pitch = 0.8f + curMotorRpm / motorRpmRange * 0.8f;
		}
    }

    /// <summary>
    /// Maps rpm from 0..motorRpmRange onto x in -1..1 and uses the parabola 1-x² as blend weight.
    /// At 3000 rpm, x=0 gives 475; at 0 rpm the weight is 0, which gives 300; at the cap the method
    /// returns 0.
    /// </summary>
    public virtual float MotorTorqueCurve(float motorrpm)                    
    {
        var x = motorrpm / motorRpmRange * 2f - 1;                          
        var curvedMotorTorque = 1 - x * x;                                  
        if (x == 1)                                                          
            return 0;
        return Mathf.Lerp(motorMinTorque, motorMaxTorque, curvedMotorTorque); 
    }

    /// <summary>
    /// Callers pass a pedal magnitude of 0..1. The method refreshes curMotorRpm as a side effect.
    /// </summary>
    public virtual float ComputeAxisTorque(float accelPedal)               
    {
        var wheelRpm = Mathf.Abs(ComputeRpmFromWheels());                   
        ComputeMotorRpm(wheelRpm);                                          
        var motorTorque = accelPedal * MotorTorqueCurve(curMotorRpm);       
        // With the defaults, a peak of 475 / 1 / 3.42 gives about 138.9 per axle.
        return motorTorque / gearRatio / differentialRatio;                  
    }

    public virtual void ComputeMotorRpm(float rpm)                           
    {
        // For example, 500 wheel rpm × 1 × 3.42 = 1710 engine rpm, capped at motorRpmRange.
        curMotorRpm = rpm * gearRatio * differentialRatio;                 
        curMotorRpm = Mathf.Min(curMotorRpm, motorRpmRange);                
    }

    /// <summary>
    /// Averages signed collider rpm over motorised wheels only, so the result is negative when
    /// reversing and 0 when no wheel is motorised.
    /// </summary>
    public virtual float ComputeRpmFromWheels()                             
    {
        float avgRpm = 0;                                                    

        int motorisedCount = 0;
        foreach (Wheel wheel in wheels)
        {
            if (!wheel.motorised)                                            
                continue;
            var col = (WheelCollider)wheel.collider;
            avgRpm += col.rpm;
            motorisedCount += 1;
        }
        if (motorisedCount != 0)
            avgRpm /= motorisedCount;
        return avgRpm;
    }
    	
	/// <summary>
	/// Four 1.5-second stages, 6 seconds in all, during which FixedUpdate ignores input.
	/// </summary>
	IEnumerator getReady() {
		showCountdown = true;
		countdown = "3";
		yield return new WaitForSeconds(1.5f);
		countdown = "2";
		yield return new WaitForSeconds(1.5f);
		countdown = "1";
		yield return new WaitForSeconds(1.5f);
		countdown = "GO!";
		yield return new WaitForSeconds(1.5f);
		showCountdown = false;
		countdown = string.Empty;
	}

	void OnGUI()
	{
		if (showCountdown) {
			GUI.color = Color.red;
			GUI.color = Color.white;
			GUI.Box(new Rect(Screen.width/2 - 90, 75, 180, 140), countdown, customGuiStyle);  // countdown
		} 
		// Speedometer
		
		GUI.DrawTexture (new Rect (Screen.width * 0.83f ,Screen.height * 0.20f , Screen.width * 0.16f , Screen.width * 0.16f), speedOMeterDial);

		// Speedometer needle
		
		var speed = rigidbody.velocity.magnitude * 3600 * 0.001f;
		
		float speedFactor = speed / highSpeed;

		float rotAngle;
		
		if (speed >= 0) 
			rotAngle = Mathf.Lerp(minAnglePointer, maxAnglePointer, speedFactor);
		else
			rotAngle = Mathf.Lerp(minAnglePointer, maxAnglePointer, -speedFactor);
		
		// The pivot is the centre of the dial square, since 0.08 is half of 0.16 screen width. The
		// rotation applies to the needle drawn next.
		GUIUtility.RotateAroundPivot(rotAngle , new Vector2 (Screen.width * 0.83f + Screen.width * 0.08f , Screen.height * 0.20f + Screen.width * 0.08f ));
		GUI.DrawTexture (new Rect (Screen.width * 0.83f ,Screen.height * 0.20f , Screen.width * 0.16f , Screen.width * 0.16f), speedOMeterPointer);
	}
}
