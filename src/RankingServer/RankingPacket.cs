using System;

namespace RankingServer
{
    /// <summary>
    /// Base of the ranking server's messages.
    /// </summary>
    [Serializable]
    public class RankingPacket
    {
    }

    /// <summary>
    /// A request; protocol says which (never 0).
    /// </summary>
    [Serializable]
    public class C2S : RankingPacket
    {
        public int protocol;
    }

    /// <summary>
    /// A reply; error 0 is success, -1 a server that did not answer.
    /// </summary>
    [Serializable]
    public class S2C : RankingPacket
    {
        public int error;

        public S2C()
        {
        }

        public bool isSuccess
        {
            get { return 0 == error; }
        }
    }
}
