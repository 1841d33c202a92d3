using System;

/// <summary>
/// Asks for the chest key counts.
/// </summary>
[Serializable]
public class CS_ChestEnter : CS_Base
{
}
