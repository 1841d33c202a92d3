namespace RankingServer
{
    /// <summary>
    /// The game's ranking server manager, with its one ranking server.
    /// </summary>
    public class GameRankingServerManager : RankingServerManager<GameRankingServerManager>
    {
        public override void initialize()
        {
            if (null == getServer<GameRankingServer>((int) eType.Ranking))
            {
                createServer<GameRankingServer>((int) eType.Ranking);
            }
        }
    }
}
