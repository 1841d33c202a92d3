using System;

/// <summary>
/// Base of every request packet; the one player's index.
/// </summary>
[Serializable]
public class CS_Base
{
    public int uidx;
}
