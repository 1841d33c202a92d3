/*
 * Base for a ranking transport: it holds a copy of the AES iv and key, validates outgoing packets
 * and converts packets to and from JSON with JsonUtility. initialize only stores the key material.
 * Whether packets are encrypted depends on m_isCrypt, which this class never sets.
 */
using System;
using Helper.Encryption;
using UnityEngine;


namespace RankingServer
{
    public class Server : IDisposable
    {
        private Crypt m_crypt;
        protected bool m_isCrypt;

        public Server() { }

        public virtual void initialize(Crypt crypt)
        {
            setCrypt(crypt);
        }

        void setCrypt(Crypt crypt)
        {
            // With a null crypt, m_crypt stays unset, so encrypt and decrypt need a non-null crypt
            // to have been passed to initialize.
            if (null == crypt)
                return;

            m_crypt = new Crypt(crypt.iv, crypt.key);
        }

        public virtual bool isValidPacket(C2S c2s)
        {
            // Protocol 0 marks an unset packet and is rejected.
            if (0 == c2s.protocol)
            {
                Debug.LogError("Invalid packet, protocol is zero");

                return false;
            }

            return true;
        }

        public virtual void process(int protocolType, string packet, MonoBehaviour monoBehaviour, Action<S2C> callback) { }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing) { }


        public virtual void deleteAllDB() { }

        protected virtual T fromJson<T>(string packet) where T : RankingPacket
        {
            return JsonUtility.FromJson<T>(packet);
        }

        public virtual string toJson(RankingPacket packet)
        {
            // Passing false writes compact JSON, without indentation.
            return JsonUtility.ToJson(packet, false);
        }

        protected virtual void outputError(int error)
        {
            Debug.LogErrorFormat("Protocol error {0}", error);
        }

        public virtual void preprocessPacket(C2S c2s) { }

        protected string decrypt(string text)
        {
            return AES.Decode(text, m_crypt.iv, m_crypt.key);
        }

        protected string encrypt(string text)
        {
            return AES.Encode(text, m_crypt.iv, m_crypt.key);
        }

        /// <summary>
        /// Immutable iv and key strings, passed on to AES.Encode and AES.Decode.
        /// </summary>
        public class Crypt
        {
            public readonly string iv;
            public readonly string key;
            
            public Crypt(string _iv, string _key)
            {
                iv = _iv;
                key = _key;
            }
        }


        

    }
}
