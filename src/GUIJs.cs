using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class GUIJs : MonoBehaviour
{
    public GUITexture PlayButton;
    public GUITexture soundOnButton;
    public GUITexture SoundOffButton;
    public GUITexture BackgroundButton;
    public GUITexture MoreGamesButton;
    public GUITexture Pause;
    public bool paused;
    
    public GUIJs()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Awake()
    {
        // Each lookup is by scene object name; a missing object makes this line throw.
        this.PlayButton = (GUITexture) GameObject.Find("gas").guiTexture;
        this.soundOnButton = (GUITexture) GameObject.Find("Brake").guiTexture;
        this.SoundOffButton = (GUITexture) GameObject.Find("left").guiTexture;
        this.BackgroundButton = (GUITexture) GameObject.Find("right").guiTexture;
        this.MoreGamesButton = (GUITexture) GameObject.Find("reverse").guiTexture;
        this.Pause = (GUITexture) GameObject.Find("pause").guiTexture;
    }
    
    public virtual void OnGUI()
    {
        // Fixed pixel position, not scaled to screen size.
        if (GUI.Button(new Rect((float) 640, (float) 100, (float) 80, (float) 20), "||"))
        {
            if (!this.paused)
            {
                // A time scale of 0 freezes scaled time, which also stops timers driven by
                // deltaTime or WaitForSeconds.
                Time.timeScale = (float) 0;
                this.paused = true;
            }
            else
            {
                Time.timeScale = (float) 1;
                this.paused = false;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
