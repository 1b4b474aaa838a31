/*
 * Serializable enum of two options, with Screen as 0 and Add as 1.
 */
using System;

[Serializable]
public enum ShaftsScreenBlendMode
{
    Screen,
    Add,
}
