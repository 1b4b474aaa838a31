/*
 * Serializable enum of four options with the same names and order as wheelTypes.
 */
using System;

[Serializable]
public enum wheelType
{
    Steer,
    SteerAndMotor,
    Motor,
    JustAWheel,
}
