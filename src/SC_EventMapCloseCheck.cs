/*
 * Extends SC_Base with a single isClose flag that defaults to false.
 */
using System;

[Serializable]
public class SC_EventMapCloseCheck : SC_Base
{
	public bool isClose;
}
