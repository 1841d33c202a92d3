using System;

/// <summary>
/// Lobby request, with no parameters of its own.
/// </summary>
[Serializable]
public class CS_Lobby : CS_Base
{
}
