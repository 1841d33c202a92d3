using System;

/// <summary>
/// MoreGamesTimer request, with no parameters of its own.
/// </summary>
[Serializable]
public class CS_MoreGamesTimer : CS_Base
{
}
