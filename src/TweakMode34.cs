/*
 * Serializable enum of two options, with Basic as 0 and Complex as 1.
 */
using System;

[Serializable]
public enum TweakMode34
{
    Basic,
    Complex,
}
