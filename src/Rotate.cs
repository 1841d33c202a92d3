/*
 * Spins the object about Y at rotationsPerSecond turns per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour 
{
	public float rotationsPerSecond = 0.1f;

	void Update()
	{
		// Scaling by deltaTime keeps the speed frame-rate independent. At 0.1, the object turns 36
		// degrees each second.
		transform.eulerAngles += Time.deltaTime * Vector3.up * rotationsPerSecond * 360.0f;
	}
}
