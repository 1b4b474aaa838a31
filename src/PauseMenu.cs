using UnityEngine;
using System;

/// <summary>
/// GUItest's pause button sets isPaused and stops time; while paused, Resume undoes both.
/// </summary>
[Serializable]public class PauseMenu : MonoBehaviour 
{
	public static bool isPaused;
	public GUIStyle resume;

	void OnGUI()
	{
		if (isPaused && GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.15f), "Resume", resume))
		{
			isPaused = false;
			Time.timeScale = 1f;
		}
	}
}
