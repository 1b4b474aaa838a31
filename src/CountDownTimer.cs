using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// currentTime is copied from allowedTime in Awake, after the engine has applied the value set in the
/// editor; the default is 4.
/// </summary>
[Serializable]
public class CountDownTimer : MonoBehaviour
{
    private Text textfield;
    public int allowedTime;
    private int currentTime;
    
    public CountDownTimer()
    {
        this.allowedTime = 4;
        this.currentTime = this.allowedTime;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Awake()
    {
        this.currentTime = this.allowedTime;
        // Null if no child has a Text; UpdateTimerText needs this set before it runs.
        this.textfield = (Text) this.GetComponentInChildren(typeof(Text));
        this.UpdateTimerText();
        this.StartCoroutine(this.TimerTick());
    }
    
    public virtual void UpdateTimerText()
    {
        this.textfield.text = this.currentTime.ToString();
    }
    
    public virtual IEnumerator TimerTick()
    {
        // Shows 4, 3, 2, 1, 0, one step per scaled second, and stops at zero.
        while (this.currentTime > 0)
        {
            yield return new WaitForSeconds(1);
            this.currentTime--;
            this.UpdateTimerText();
        }
    }
    
    public virtual void Main()
    {
    }
}
