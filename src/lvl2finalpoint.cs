/*
 * Entering this trigger ends the level. OnTriggerEnter sets the static LvlComplete flag, adds 100
 * to lvl2Ontrigger.score and stores "lastcheck" in PlayerPrefs. OnGUI then totals that score with
 * JsTimer.timer and draws the completion panel with menu and restart buttons. Start resets the
 * statics on each scene load.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl2finalpoint : MonoBehaviour
{
    /// <summary>
    /// This field is reset in Start, but the score that grows on entry is lvl2Ontrigger.score.
    /// </summary>
    [NonSerialized]
    public static int score;

    [NonSerialized]
    public static bool LvlComplete;

    public Texture LevelComplete;

    public float TScore;

    public GUIStyle Style;

    public GUIStyle menu;

    public GUIStyle restart;

    public GUIStyle Next;

    public Texture Ttime;

    public GameObject obj;

    /// <summary>
    /// Limits the PauseAds write to the first completed OnGUI pass after each load.
    /// </summary>
    public bool oneTime;

    public virtual void Start()
    {
        this.oneTime = true;
        LvlComplete = false;
        score = 0;
    }

    public virtual void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        LvlComplete = true;
        lvl2Ontrigger.score += 100;
        PlayerPrefs.SetInt("lastcheck", 1);
    }

    public void OnTriggerExit(Collider other)
    {
        // After the first exit, disabling the collider stops later entries from adding another
        // 100.
        this.collider.enabled = false;
    }

    public virtual void OnGUI()
    {
        // PlayerPrefs persist and Start never clears "lastcheck", so TScore can update before this
        // level completes.
        if (PlayerPrefs.GetInt("lastcheck") == 1)
        {
            // For example, a score of 300 plus a timer of 42.7 gives 342.7, and the (int) cast
            // shows 342.
            this.TScore = lvl2Ontrigger.score + JsTimer.timer;
        }
        if (LvlComplete)
        {
            if (this.oneTime)
            {
                PlayerPrefs.SetInt("PauseAds", 1);
                this.oneTime = false;
            }
            // This line runs every frame while the panel is up, so isPaused stays false.
            PauseMenu.isPaused = false;
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.15f, Screen.width * 0.62f, Screen.height * 0.7f), this.LevelComplete);
            GUI.DrawTexture(new Rect(Screen.width * 0.428f, Screen.height * 0.4f, Screen.width * 0.18f, Screen.height * 0.11f), this.Ttime);
            GUI.Label(new Rect(Screen.width * 0.53f, Screen.height * 0.42f, Screen.width * 0.16f, Screen.height * 0.11f), "" + (int)this.TScore, this.Style);
            if (GUI.Button(new Rect(Screen.width * 0.66f, Screen.height * 0.65f, Screen.width * 0.11f, Screen.height * 0.15f), string.Empty, this.menu))
            {
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect(Screen.width * 0.24f, Screen.height * 0.65f, Screen.width * 0.11f, Screen.height * 0.15f), string.Empty, this.restart))
            {
                Application.LoadLevel(Application.loadedLevel);
                // Only the restart path resets timeScale. The menu button loads scene 0 without
                // touching it.
                Time.timeScale = 1f;
            }
        }
    }
}
