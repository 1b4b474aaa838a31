/*
 * Awake looks up six scene objects by name and caches their GUITexture components. OnGUI draws one
 * pause button that switches Time.timeScale between 0 and 1, and the paused field records the
 * current state.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIJs : MonoBehaviour
{
    public GUITexture GasButton;
    public GUITexture BrakeButton;
    public GUITexture LeftButton;
    public GUITexture RightButton;
    public GUITexture ReverseButton;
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
        // Each named object must exist and be active when Awake runs, because Find returns null
        // otherwise and reading guiTexture would then throw.
        this.GasButton = GameObject.Find("gas").guiTexture;
        this.BrakeButton = GameObject.Find("Brake").guiTexture;
        this.LeftButton = GameObject.Find("left").guiTexture;
        this.RightButton = GameObject.Find("right").guiTexture;
        this.ReverseButton = GameObject.Find("reverse").guiTexture;
        this.Pause = GameObject.Find("pause").guiTexture;
    }
    
    public virtual void OnGUI()
    {
        // The rectangle is in fixed pixels, so it does not scale with screen size.
        if (GUI.Button(new Rect(640, 100, 80, 20), "||"))
        {
            if (!this.paused)
            {
                // OnGUI keeps running while timeScale is 0, so this same button can resume the
                // game.
                Time.timeScale = 0;
                this.paused = true;
            }
            else
            {
                Time.timeScale = 1;
                this.paused = false;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
