/*
 * Counts a static timer down from timerLimit while the level is unfinished and fuel remains. When
 * the timer reaches zero, TimeOver is set. OnGUI shows the seconds left. After time runs out or
 * fuel falls below zero, it pauses audio, writes Over as 1 once, and offers restart and menu
 * buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class JsTimer : MonoBehaviour
{
    public GUIStyle Style;
    public GUIStyle menu;
    public GUIStyle restart;
    public Texture LevelFailed;
    public Texture TimeLeft;
    [NonSerialized]
    public static float timer;
    public float timerLimit;
    public GUISkin skin;
    [NonSerialized]
    public static bool TimeOver;
    public bool oneTime;
    
    public JsTimer()
    {
        this.timerLimit = 70f;
    }
    
    /// <summary>
    /// Statics keep their values across scene loads, so Start resets the timer, flag, audio and
    /// time scale.
    /// </summary>
    public virtual void Start()
    {
        this.oneTime = true;
        JsTimer.TimeOver = false;
        JsTimer.timer = this.timerLimit;
        AudioListener.pause = false;
        Time.timeScale = 1;

    }
    
    public virtual void Update()
    {
        // Fuel at exactly 0 stops the countdown here, but the failure panel checks only for fuel
        // below zero.
        if (!JsTimer.TimeOver && !finalCheckpoint.LvlComplete && !lvl2finalpoint.LvlComplete && Fuel.amount > 0)
        {
            JsTimer.timer -= Time.deltaTime;
        }
        if (JsTimer.timer <= 0)
        {
            MonoBehaviour.print("You Lose!");
                JsTimer.TimeOver = true;
        }
    }
    
    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.024f, Screen.height * 0.02f, Screen.width * 0.15f, Screen.height * 0.09f), TimeLeft);
        // "f0" rounds to whole seconds, so 69.6 shows as 70.
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.025f, Screen.width * 0.16f, Screen.height * 0.09f), JsTimer.timer.ToString("f0"), this.Style);
        if (JsTimer.TimeOver == true || !(Fuel.amount >= 0))
        {
            // OnGUI can run several times per frame, and oneTime keeps the PlayerPrefs write to
            // one per failure.
            if (this.oneTime)
            {
                PlayerPrefs.SetInt("Over", 1);
                this.oneTime = false;
            }
            GUI.skin = this.skin;
            AudioListener.pause = true;
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.8f), this.LevelFailed);
            if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.24f), string.Empty, this.restart))
            {
                // Reloads the current scene, whose Start then resets the timer again.
                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;
                JsTimer.TimeOver = false;
            }
            if (GUI.Button(new Rect(Screen.width * 0.54f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.24f), string.Empty, this.menu))
            {
                Application.LoadLevel(0);
                Time.timeScale = 1;
                JsTimer.TimeOver = false;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
