/*
 * Serializable enum of three options, with Auto as 0 through Off as 2.
 */
using System;

[Serializable]
public enum HDRBloomMode
{
    Auto,
    On,
    Off,
}
