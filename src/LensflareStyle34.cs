/*
 * Serializable enum of three styles, with Ghosting as 0 and Combined as 2.
 */
using System;

[Serializable]
public enum LensflareStyle34
{
    Ghosting,
    Anamorphic,
    Combined,
}
