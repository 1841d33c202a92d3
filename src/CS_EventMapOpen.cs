/*
 * Adds one long mapIdx to CS_Base; it defaults to zero.
 */
using System;

[Serializable]
public class CS_EventMapOpen : CS_Base
{
	public long mapIdx;
}
