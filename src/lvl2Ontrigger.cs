using UnityEngine;
using System;

[Serializable]public class lvl2Ontrigger : MonoBehaviour 
{
	public static int score;
	// Use this for initialization
	void Start () 
	{
		// Static, so it is cleared each level load or the old score would carry over.
		score = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
		
	void OnTriggerEnter(Collider other) 
	{
		score += 100;
	}

	/// <summary>
	/// Disabling the trigger scores each checkpoint only once.
	/// </summary>
	void OnTriggerExit(Collider other) 
	{
		collider.enabled = false;
	}
}
