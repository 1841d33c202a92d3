using System;
using System.Collections.Generic;
using UnityEngine;

namespace RankingServer
{
    /// <summary>
    /// Parses a reply into the message type registered for the request's protocol.
    /// </summary>
    public class RankingProtocolParser
    {
        private readonly Dictionary<int, Type> m_parsers = new Dictionary<int, Type>();

        public void addParser<T>(int protocol)
        {
            m_parsers[protocol] = typeof(T);
        }

        /// <summary>
        /// A protocol with no parser gives error -1.
        /// </summary>
        public S2C fromJson(int protocol, string text)
        {
            Type type;
            if (false == m_parsers.TryGetValue(protocol, out type))
            {
                return new S2C { error = -1 };
            }
            return (S2C) JsonUtility.FromJson(text, type);
        }
    }
}
