using UnityEngine;
using System;

[Serializable]public class lvl2OntriggerGUI : MonoBehaviour 
{
	public GUIStyle Style;
	public Texture Score;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGUI()
	{
		GUI.DrawTexture (new Rect (Screen.width*0.024f ,Screen.height*0.11f ,Screen.width*0.15f ,Screen.height*0.09f),Score);
		// Reads the static score every frame. The label sits over the right part of the score
		// texture.
		GUI.Label (new Rect(Screen.width*0.1f ,Screen.height*0.12f ,Screen.width*0.16f,Screen.height*0.09f   ),""+lvl2Ontrigger.score, Style);
	}
}
