using System;
using System.Collections.Generic;

namespace RankingServer
{
    /// <summary>
    /// Registers a catch in the ranking of a world.
    /// </summary>
    [Serializable]
    public class C2SRegistRanking : C2S
    {
        public const int PROTOCOL = 1;

        public string socialId;
        public string userName;
        public int fishId;
        public int fishSize;
        public string countryCode;
        public int rankingWorldId;
        public int captureMapId;

        public C2SRegistRanking()
        {
            protocol = PROTOCOL;
        }
    }

    [Serializable]
    public class S2CRegistRanking : S2C
    {
    }

    /// <summary>
    /// The daily or weekly ranking of a world.
    /// </summary>
    [Serializable]
    public class C2SRanking : C2S
    {
        public const int PROTOCOL = 2;

        public string socialId;
        public bool isDaily;
        public int rankingWorldId;

        public C2SRanking()
        {
            protocol = PROTOCOL;
        }
    }

    [Serializable]
    public class S2CRanking : S2C
    {
        [Serializable]
        public class Ranking
        {
            public int rank;
            public string socialId;
            public string userName;
            public int fishId;
            public int fishSize;
            public string countryCode;
        }

        public List<Ranking> rankings = new List<Ranking>();
        public int myRanking;
    }

    /// <summary>
    /// Takes the reward of the player's rank of the last daily or weekly ranking.
    /// </summary>
    [Serializable]
    public class C2SReward : C2S
    {
        public const int PROTOCOL = 3;

        public string socialId;
        public bool isDaily;
        public int rankingWorldId;

        public C2SReward()
        {
            protocol = PROTOCOL;
        }
    }

    [Serializable]
    public class S2CReward : S2C
    {
        public int ranking;
        public List<S2CRewardItem> items = new List<S2CRewardItem>();
    }

    /// <summary>
    /// Whether a reward waits for the player.
    /// </summary>
    [Serializable]
    public class C2SExistReward : C2S
    {
        public const int PROTOCOL = 4;

        public string socialId;
        public bool isDaily;
        public int rankingWorldId;

        public C2SExistReward()
        {
            protocol = PROTOCOL;
        }
    }

    [Serializable]
    public class S2CExistReward : S2C
    {
        public bool isExist;
    }

    /// <summary>
    /// The player's biggest fish in the current ranking.
    /// </summary>
    [Serializable]
    public class C2SCurrentRankingFishSize : C2S
    {
        public const int PROTOCOL = 5;

        public string socialId;
        public bool isDaily;
        public int rankingWorldId;

        public C2SCurrentRankingFishSize()
        {
            protocol = PROTOCOL;
        }
    }

    [Serializable]
    public class S2CCurrentRankingFishSize : S2C
    {
        public int fishSize;
    }
}
