/*
 * Extends SC_Base with an isReceive flag and a long coolTimeTick.
 */
using System;

[Serializable]
public class SC_StarterGiftReceiveStatus : SC_Base
{
    public bool isReceive;
    public long coolTimeTick;
}
