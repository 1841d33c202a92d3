/*
 * Extends SC_Base with an activeTick, a goldenTimeIdx and an isReceived flag.
 */
using System;

[Serializable]
public class SC_GoldenTimeActiveTick : SC_Base
{
    public long activeTick;
    public long goldenTimeIdx;
    public bool isReceived;
}
