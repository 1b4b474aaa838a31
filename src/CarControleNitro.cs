using UnityEngine;
using System;

/// <summary>
/// Nitro torque that Car adds to its throttle. No nitro control exists yet, so nothing sets it and
/// it stays 0.
/// </summary>
[Serializable]public class CarControleNitro : MonoBehaviour
{
	public static float currentTorque;
}
