namespace RankingServer
{
    /// <summary>
    /// The game's ranking server: its address from the settings and a parser for each reply.
    /// </summary>
    public class GameRankingServer : RankingServer
    {
        public GameRankingServer()
        {
            addProtocolParser<S2CRegistRanking>(C2SRegistRanking.PROTOCOL);
            addProtocolParser<S2CRanking>(C2SRanking.PROTOCOL);
            addProtocolParser<S2CReward>(C2SReward.PROTOCOL);
            addProtocolParser<S2CExistReward>(C2SExistReward.PROTOCOL);
            addProtocolParser<S2CCurrentRankingFishSize>(C2SCurrentRankingFishSize.PROTOCOL);
        }

        protected override string getUrl()
        {
            return AppSettings.Instance.rankingServer.url;
        }
    }
}
