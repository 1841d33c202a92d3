using System;

/// <summary>
/// Lists the player's aquariums.
/// </summary>
[Serializable]
public class CS_Aquariums : CS_Base
{
}
