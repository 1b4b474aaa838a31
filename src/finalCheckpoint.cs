/*
 * Ends the level when anything enters its trigger. It sets the static LvlComplete flag, which
 * stops Car's driving, adds 100 to OnTrigger.score and stores the "lastcheck" preference. OnGUI
 * then draws the completion panel with the total score and the Next, menu and restart buttons. On
 * exit the collider is disabled, so the trigger awards once.
 */
using UnityEngine;
using System;

[Serializable]public class finalCheckpoint : MonoBehaviour 
{
	public Texture LevelComplete;
	public float TScore;
	public static int score;
	public GUIStyle Style;
	public GUIStyle menu;
	public GUIStyle restart;
	public GUIStyle Next;
	public Texture Ttime;
	public static bool LvlComplete;
	public GameObject obj;
	public bool oneTime;
	
	// Use this for initialization
	void Start () 
	{
		oneTime = true;
		LvlComplete = false;
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) 
	{
		LvlComplete = true;
		OnTrigger.score += 100;
		PlayerPrefs.SetInt ("lastcheck",1);
	}
	void OnTriggerExit(Collider other) 
	{
		collider.enabled = false;
	}

	void OnGUI()
	{
		if (PlayerPrefs.GetInt ("lastcheck") == 1) {
			// Recomputed on every GUI pass while the stored preference equals 1: OnTrigger's score
			// plus the JsTimer value.
			TScore = OnTrigger.score + JsTimer.timer;
		}
		if (LvlComplete == true) {
			// oneTime limits the "Over" preference write to a single time per scene load.
			if(oneTime) 
			{
					PlayerPrefs.SetInt ("Over" ,1);
					oneTime = false;
			}
			PauseMenu.isPaused = false;

			GUI.DrawTexture (new Rect (Screen.width * 0.20f, Screen.height * 0.15f, Screen.width * 0.62f, Screen.height * 0.70f), LevelComplete);

			GUI.DrawTexture (new Rect(Screen.width*0.428f,Screen.height*0.40f,Screen.width*0.18f,Screen.height*0.11f),Ttime);
			GUI.Label(new Rect(Screen.width*0.53f,Screen.height*0.42f,Screen.width*0.16f,Screen.height*0.11f),""+(int)TScore,Style);

			if(GUI.Button(new Rect(Screen.width*0.66f,Screen.height*0.65f,Screen.width*0.11f,Screen.height*0.15f),"",Next)) //declaring rect's sizes
				Application.LoadLevel(4);
			if(GUI.Button(new Rect(Screen.width*0.46f,Screen.height*0.65f,Screen.width*0.11f,Screen.height*0.15f),"",menu)) //declaring rect's sizes
				Application.LoadLevel(0);					 //send's you to main menu
			if(GUI.Button(new Rect(Screen.width*0.24f,Screen.height*0.65f,Screen.width*0.11f,Screen.height*0.15f),"",restart)) //declaring rect's sizes
				{
					Application.LoadLevel(Application.loadedLevel);// reload's your game 
					// Resets the time scale to normal speed after the restart.
					Time.timeScale = 1f;
				}
		}
	}
}
