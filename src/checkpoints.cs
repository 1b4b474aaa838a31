/*
 * Shows a yellow "Checkpoint +100" label while a collider stays inside this trigger, setting the
 * flag on entry and clearing it on exit.
 */
using UnityEngine;
using System;

[Serializable]public class checkpoints : MonoBehaviour
{
	public bool checkpoint;
	public GUIStyle customGuiStyle;

	// Use this for initialization
	void Start () 
	{
		checkpoint = false;
	}

	void OnTriggerEnter(Collider other) 
	{
		checkpoint = true;
	}

	void OnTriggerExit(Collider other) 
	{
		checkpoint = false;
	}

	void OnGUI()
	{
		if (checkpoint == true) {
			GUI.color = Color.yellow;
			GUI.Label(new Rect(Screen.width/2 - 100, 50, 50, 50), "Checkpoint +100", customGuiStyle); 
		}
	}
}
