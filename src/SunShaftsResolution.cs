/*
 * Serializable enum of three options, with Low as 0 and High as 2.
 */
using System;

[Serializable]
public enum SunShaftsResolution
{
    Low,
    Normal,
    High,
}
