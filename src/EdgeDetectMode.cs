/*
 * Serializable enum of five options, numbered 0 to 4 by declaration order.
 */
using System;

[Serializable]
public enum EdgeDetectMode
{
    TriangleDepthNormals,
    RobertsCrossDepthNormals,
    SobelDepth,
    SobelDepthThin,
    TriangleLuminance,
}
