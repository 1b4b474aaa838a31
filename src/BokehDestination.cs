/*
 * Explicit values 1 and 2, where BackgroundAndForeground's 3 equals their sum.
 */
using System;

[Serializable]
public enum BokehDestination
{
    Background = 1,
    Foreground = 2,
    BackgroundAndForeground = 3,
}
