/*
 * Draws a fuel gauge at the top of the screen: a container texture with a bar whose width follows
 * the static amount. Start resets amount to 100, and JsTimer reads it.
 */
using System;
using UnityEngine;

[Serializable]
public class Fuel : MonoBehaviour
{
    public Texture fContainer;
    public Texture fuelBar;
    /// <summary>
    /// Static, so every Fuel instance shares one value, and JsTimer reads it here.
    /// </summary>
    [NonSerialized]
    public static float amount;
    
    public Fuel()
    {
    }
    
    public virtual void Start()
    {
        Fuel.amount = 100;
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.01f, Screen.width * 0.2f, Screen.height * 0.13f), this.fContainer);
        // Bar width scales with amount: 100 gives 0.164 of screen width, 50 gives 0.082.
        GUI.DrawTexture(new Rect(Screen.width * 0.337f, Screen.height * 0.02f, Fuel.amount * Screen.width * 0.164f / 100, Screen.height * 0.11f), this.fuelBar);
    }
    
    public virtual void Main()
    {
    }
}
