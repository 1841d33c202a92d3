/*
 * Extends SC_Base with a cash int and a gold long.
 */
using System;

[Serializable]
public class SC_StarterSupport : SC_Base
{
    public int cash;
    public long gold;
}
