/*
 * Queues ranking requests and sends at most one per frame through the server registered for that
 * request's type. createServer registers a Server subclass under a type number, using the ranking
 * crypt settings from AppSettings. request validates and serializes a C2S and appends it to the
 * queue. Update takes the oldest request and passes it to its server's process, giving this
 * MonoBehaviour for any coroutine.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Helper.Encryption;

namespace RankingServer
{
    public class RankingServerManager<T> : SingletonMonoBehaviour<T>
        where T : RankingServerManager<T>

    {
        public enum eType
        {
            Ranking = 1,
        }

        private class Request
        {
            public int protocol;
            public string packet;
            public int serverType;
            public Action<S2C> callback;
        }

        private LinkedList<Request> m_requests = new LinkedList<Request>();

        private Dictionary<int, Server> m_servers = new Dictionary<int, Server>();

        public RankingServerManager() { }

        public virtual void initialize() { }

        protected void createServer<V>(int type) where V : Server, new()
        {
            if (m_servers.ContainsKey(type))
            {
                // A duplicate type is logged and the first registered server is kept.
                Debug.LogErrorFormat("Duplicated server type {0}", type);
                return;
            }

            var crypt = new Server.Crypt(AppSettings.Instance.rankingServer.crypt.iv, AppSettings.Instance.rankingServer.crypt.key);
            var server = new V();
            server.initialize(crypt);

            m_servers.Add(type, server);
        }

        public S getServer<S>(int type) where S : Server
        {
            Server s;
            if (false == m_servers.TryGetValue(type, out s))
                return null;

            // The as-cast returns null when the registered server isn't of type S.
            return s as S;
        }

        public virtual void request(int serverType, C2S c2s, Action<S2C> callback)
        {
            var server = getServer<Server>(serverType);
            server.preprocessPacket(c2s);
            // An invalid packet is dropped without calling its callback.
            if (false == server.isValidPacket(c2s))
            {
                return;
            }

            var request = new Request();
            request.protocol = c2s.protocol;
            request.packet = server.toJson(c2s);
            request.callback = callback;
            request.serverType = serverType;

            CDebug.logFormat("Request {0}", request.packet);
            m_requests.AddLast(request);
        }

        private void Update()
        {
            // Requests go out one per frame, so three queued requests take three frames.
            if (0 < m_requests.Count)
            {
                try
                {
                    var request = m_requests.First.Value;
                    
                    var server = getServer<Server>(request.serverType);
                    server.process(request.protocol, request.packet, this, request.callback);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }

                // The request is removed after the try/catch, so a request that throws doesn't
                // stay at the head of the queue and block the ones behind it.
                m_requests.RemoveFirst();
            }
        }

        public void deleteAllDB()
        {
            foreach (var pair in m_servers)
            {
                var server = pair.Value;
                server.deleteAllDB();
            }
        }
    }
}
