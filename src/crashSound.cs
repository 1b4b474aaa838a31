using UnityEngine;
using System;

[Serializable]public class crashSound : MonoBehaviour 
{
	public AudioClip u;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision collision) 
	{
		// Any collision plays the clip. PlayOneShot lets rapid hits overlap.
		audio.PlayOneShot (u);
	}
}
