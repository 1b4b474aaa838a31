using UnityEngine;
using System;

[Serializable]public class fuelBottles : MonoBehaviour 
{
	public AudioClip fuelSound;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other) 
	{
		// Sets the tank to 100 rather than adding, so extra pickups never overfill it.
		Fuel.amount = 100;
		audio.clip = fuelSound;
		audio.Play ();
	}

	void OnTriggerExit(Collider other) 
	{
		collider.enabled = false;		
		// The collider is disabled first so the refill cannot fire again before destruction.
		Destroy (gameObject);

	}
}
