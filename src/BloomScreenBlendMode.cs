/*
 * Serializable enum of two options, Screen as 0 and Add as 1.
 */
using System;

[Serializable]
public enum BloomScreenBlendMode
{
    Screen,
    Add,
}
