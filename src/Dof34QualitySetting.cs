/*
 * OnlyBackground starts at 1, so BackgroundAndForeground implicitly takes the value 2.
 */
using System;

[Serializable]
public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground,
}
