using System;

/// <summary>
/// Promoted-game reward request for one game.
/// </summary>
[Serializable]
public class CS_MoreGamesReward : CS_Base
{
    public int idx;
}
