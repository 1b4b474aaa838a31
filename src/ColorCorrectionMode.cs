/*
 * Serializable enum of two modes, with Simple as 0 and Advanced as 1.
 */
using System;

[Serializable]
public enum ColorCorrectionMode
{
    Simple,
    Advanced,
}
