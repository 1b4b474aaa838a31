/*
 * Serializable enum of four options, the same as wheelType but a distinct type.
 */
using System;

[Serializable]
public enum wheelTypes
{
    Steer,
    SteerAndMotor,
    Motor,
    JustAWheel,
}
