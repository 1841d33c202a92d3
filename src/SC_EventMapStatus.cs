/*
 * Extends SC_Base with a mapIdx, an isOpen flag and a long closeTick.
 */
using System;

[Serializable]
public class SC_EventMapStatus : SC_Base
{
    public long mapIdx;
    public bool isOpen;
    public long closeTick;
}
