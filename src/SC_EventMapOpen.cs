/*
 * Extends SC_Base with one long gold value.
 */
using System;

[Serializable]
public class SC_EventMapOpen : SC_Base
{
	public long gold;
}
