/*
 * Spins the object about its Y axis at rotationSpeed degrees per second, scaled by Time.deltaTime
 * so speed is frame-rate independent.
 */
using UnityEngine;

public class rotateCar : MonoBehaviour {
	public float rotationSpeed = 20.0f;

	void Start () {}

	void Update ()
	{
		transform.Rotate(0, rotationSpeed * Time.deltaTime, 0);
	}
}
