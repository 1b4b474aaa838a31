/*
 * Explicit values 2, 3 and 4, where High is the smallest number.
 */
using System;

[Serializable]
public enum DofResolution
{
    High = 2,
    Medium = 3,
    Low = 4,
}
