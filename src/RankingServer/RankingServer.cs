/*
 * Posts a JSON packet to a ranking endpoint and turns the reply into an S2C for a callback.
 * process picks one of three transports: a blocking HttpWebRequest, an HttpWebRequest driven by
 * Begin/End callbacks, or Unity's WWW awaited by a coroutine on the given MonoBehaviour. All three
 * build the body with makePacketData and finish in recvSuccess or recvError. A failure reaches the
 * callback as an S2C whose error is -1. Derived classes supply getUrl, the HTTPS flags and the
 * reply types, which they register with addProtocolParser.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using UnityEngine;
using System.Net;
using System.Collections.Generic;
using Helper.Encryption;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace RankingServer
{
    public class RankingServer : Server
    {
        /// <summary>
        /// Maps protocol numbers to reply types, so recvSuccess can deserialize each reply into the
        /// type registered for its request.
        /// </summary>
        private RankingProtocolParser m_protocolParser = new RankingProtocolParser();
        /// <summary>
        /// m_isHttps defaults to false, so plain WWW is used unless a derived class sets it.
        /// </summary>
        protected bool m_isHttps;
        protected bool m_isHttpsAsync = true;
        
        public RankingServer() { }

        protected void addProtocolParser<T>(int protocol)
        {
            m_protocolParser.addParser<T>(protocol);
        }

        private HttpWebRequest createRequest(byte[] bytes)
        {
            // The URL comes from getUrl, which returns null in this class, so a derived class must
            // override it.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(getUrl());

            request.Method = "POST";
            request.ContentType = "application/json";
            // ContentLength is taken from the encoded byte count, not the string length, because
            // UTF-8 characters may take more than one byte.
            request.ContentLength = bytes.Length;

            return request;
        }

        public override void process(int protocolType, string packet, MonoBehaviour monoBehaviour, Action<S2C> callback)
        {
            if (m_isHttps)
            {
                if(m_isHttpsAsync)
                {
                    asyncProcessHttps(protocolType, packet, callback);
                }
                else
                {
                    syncProcessHttps(protocolType, packet, callback);
                }
                
            }
            else
            {
                processHttp(protocolType, packet, monoBehaviour, callback);
            }
        }

        /// <summary>
        /// JsonUtility writes the field name as the JSON key, giving {"data":"..."} for an
        /// encrypted body.
        /// </summary>
        class PacketData
        {
            public string data;
        }

        /// <summary>
        /// Carries the protocol and callback through IAsyncResult.AsyncState into the asynchronous
        /// completion handlers.
        /// </summary>
        class RequestState
        {
            public int protocolType;
            public Action<S2C> callback;
        }
        
       
        private void syncProcessHttps(int protocolType, string packet, Action<S2C> callback)
        {
            

            // This process-wide ServicePointManager setting accepts the server certificate only
            // when there are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback =
            new RemoteCertificateValidationCallback(
                (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);

            try
            {
                var packetText = makePacketData(packet);
                var bytes = Encoding.UTF8.GetBytes(packetText);

                var request = createRequest(bytes);

                
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                    stream.Dispose();
                }

                // GetResponse blocks the calling thread until the reply arrives. Error statuses
                // usually surface as a WebException, which the catch below turns into recvError.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    if (HttpStatusCode.OK == response.StatusCode)
                    {
                        var responseStream = response.GetResponseStream();
                        using (var reader = new StreamReader(responseStream))
                        {
                            var text = reader.ReadToEnd();

                            recvSuccess(protocolType, text, callback);
                        }
                    }
                    else
                    {
                        recvError(response.StatusCode, callback);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while building, sending or reading becomes an error S2C passed to
                // the callback.
                recvError(e.ToString(), callback);
            }
        }

        private void asyncProcessHttps(int protocolType, string packet, Action<S2C> callback)
        {
            ServicePointManager.ServerCertificateValidationCallback =
               new RemoteCertificateValidationCallback((sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);

            try
            {
                var packetText = makePacketData(packet);
                var requestBytes = Encoding.UTF8.GetBytes(packetText);

                var request = createRequest(requestBytes);


                RequestState rs = new RequestState();
                rs.protocolType = protocolType;
                rs.callback = callback;
                // These completion handlers may run on a worker thread rather than Unity's main
                // thread, so recvSuccess and the caller's callback can run there too.
                request.BeginGetRequestStream((IAsyncResult iar) => {
                    var requestState = (RequestState)iar.AsyncState;
                    try
                    {
                        using (var stream = request.EndGetRequestStream(iar))
                        {
                            if (requestBytes != null)
                            {
                                stream.Write(requestBytes, 0, requestBytes.Length);
                            }
                            stream.Close();
                            
                            // The response is requested only after the body has been written and
                            // the stream closed, which HttpWebRequest requires.
                            request.BeginGetResponse((IAsyncResult iarres) => {

                                var reqState = (RequestState)iarres.AsyncState;

                                try
                                {
                                    using (var response = (HttpWebResponse)request.EndGetResponse(iarres))
                                    {
                                        if (HttpStatusCode.OK == response.StatusCode)
                                        {
                                            using (var responseStream = new StreamReader(response.GetResponseStream()))
                                            {
                                                var text = responseStream.ReadToEnd();

                                                recvSuccess(reqState.protocolType, text, reqState.callback);
                                            }
                                        }
                                        else
                                        {
                                            recvError(response.StatusCode, reqState.callback);
                                        }

                                        response.Close();
                                    }

                                }
                                catch (Exception e)
                                {
                                    // Failures while reading the response are reported through the
                                    // callback saved in the state object.
                                    recvError(e.ToString(), reqState.callback);
                                }
                            }, requestState);

                        }
                    }
                    catch (Exception e)
                    {
                        recvError(e.ToString(), requestState.callback);
                    }

                }, rs);

            }
            catch (WebException e)
            {
                recvError(e.ToString(), callback);
            }
            catch (Exception e)
            {
                recvError(e.ToString(), callback);
            }
        }

        private void processHttp(int protocolType, string packet, MonoBehaviour monoBehaviour, Action<S2C> callback)
        {
            var headers = new Dictionary<string, string>();
            headers.Add("Content-Type", "application/json");
            
            var packetText = makePacketData(packet);
            byte[] bytes = Encoding.UTF8.GetBytes(packetText);
            // Giving WWW a body makes it send a POST with the JSON content type.
            WWW www = new WWW(getUrl(), bytes, headers);

            // The coroutine runs on the caller's MonoBehaviour, which must stay active until the
            // reply arrives.
            monoBehaviour.StartCoroutine(coWaitForHttp(www, protocolType, callback));
        }

        private IEnumerator coWaitForHttp(WWW www, int protocolType, Action<S2C> callback)
        {
            yield return www;

            // An empty error string means the download succeeded.
            if (string.IsNullOrEmpty(www.error))
            {
                recvSuccess(protocolType, www.text, callback);
            }
            else
            {
                recvError(www.error, callback);
            }
        }
        
        protected virtual void recvSuccess(int protocol, string text, Action<S2C> callback)
        {
            // Encrypted replies are decrypted first, mirroring the encryption that makePacketData
            // applies to requests.
            if(m_isCrypt)
            {
                text = decrypt(text);
            }

            CDebug.logFormat("recv success : text {0}", text);


            // An empty body is reported as an error rather than parsed.
            if (0 == text.Length)
            {
                recvError("text is empty", callback);
            }
            else
            {
                var packet = m_protocolParser.fromJson(protocol, text);
                // The null-conditional call lets callers pass no callback.
                callback?.Invoke(packet);
            }
        }

        protected virtual void recvError(HttpStatusCode statusCode, Action<S2C> callback)
        {
            // The status name is appended, giving for example "statusCode NotFound".
            recvError("statusCode " + statusCode.ToString(), callback);
        }

        protected virtual void recvError(string error, Action<S2C> callback)
        {
            Debug.LogErrorFormat("post error : {0}", error);

            if (null != callback)
            {
                S2C s2c = new S2C();
                // Callers treat error -1 as a transport failure, as opposed to a parsed server
                // reply.
                s2c.error = -1;
                callback(s2c);
            }
        }

        protected virtual string getUrl() { return null; }

        private string makePacketData(string packet)
        {
            if(m_isCrypt)
            {
                // With encryption on, a packet such as {"a":1} is AES-encoded and sent as
                // {"data":"<cipher text>"}; without it, the packet is sent unchanged.
                packet = encrypt(packet);
                var packetData = new PacketData();
                packetData.data = packet;

                return JsonUtility.ToJson(packetData);
            }
            else
            {
                return packet;
            }
        }
    }
}
