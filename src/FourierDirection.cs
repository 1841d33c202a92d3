/*
 * Two directions whose values, +1 and -1, can act as a sign multiplier.
 */
using UnityEngine;

public enum FourierDirection
{
	Forward = 1,
	Backward = -1
}
