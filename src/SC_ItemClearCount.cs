/*
 * Extends SC_Base with a single int time_pass.
 */
using System;

[Serializable]
public class SC_ItemClearCount : SC_Base
{
    public int time_pass;
}
