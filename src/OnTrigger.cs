using UnityEngine;
using System;

/// <summary>
/// Level one's checkpoint score, as lvl2Ontrigger is level two's; finalCheckpoint totals it.
/// </summary>
[Serializable]public class OnTrigger : MonoBehaviour 
{
	public static int score;

	void Start () 
	{
		// Static, so it is cleared each level load or the old score would carry over.
		score = 0;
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
