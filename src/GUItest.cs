/*
 * Draws three image-only buttons placed by screen fractions. The forward and brake buttons take no
 * action when clicked. The pause button sets PauseMenu.isPaused, freezes time and stores PauseAds
 * as 1. Start clears the pause flag for each new scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GUItest : MonoBehaviour
{
    public GUIStyle forwardTexture;
    public GUIStyle brakeTexture;
    public GUIStyle Pause;
    public UnityEngine.GUISkin guiSkin;
    
    public GUItest()
    {
    }
    
    public virtual void Start()
    {
        PauseMenu.isPaused = false;
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        // The height uses Screen.width so the button stays square. On a 1280x720 screen it is
        // 153.6 px wide, at x 1088 and y 532.8.
        if (GUI.Button(new Rect(Screen.width - Screen.width * 0.15f, Screen.height * 0.74f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, this.forwardTexture))
        {
        }
        if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.74f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, this.brakeTexture))
        {
        }
        if (GUI.Button(new Rect(Screen.width * 0.93f, Screen.height * 0.02f, Screen.width * 0.05f, Screen.width * 0.06f), string.Empty, this.Pause))
        {
            PauseMenu.isPaused = true;
            Time.timeScale = 0;

            // Nothing here resumes time or resets PauseAds.
            PlayerPrefs.SetInt("PauseAds", 1);
        }
    }
    
    public virtual void Main()
    {
    }
}
