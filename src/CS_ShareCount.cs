using System;

/// <summary>
/// Asks how often the player shared today.
/// </summary>
[Serializable]
public class CS_ShareCount : CS_Base
{
}
