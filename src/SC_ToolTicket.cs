/*
 * Extends SC_Base with two ints, premium and master.
 */
using System;

[Serializable]
public class SC_ToolTicket : SC_Base
{
    public int premium;
    public int master;
}
