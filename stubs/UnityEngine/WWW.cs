// Stand-in for Unity's WWW (the Unity engine can't be had here): real HTTP through HttpClient to the
// address the code gives (a POST when it has a body). A coroutine waits on it until it is done;
// texture is a blank placeholder named after the address, as no image is decoded.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly string m_url;
        readonly Task m_task;
        byte[] m_bytes = new byte[0];
        string m_error;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_url = url;
            m_task = Task.Run(async () =>
            {
                try
                {
                    var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (postData != null)
                        request.Content = new ByteArrayContent(postData);
                    foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
                    {
                        if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                            request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    HttpResponseMessage response = await s_client.SendAsync(request);
                    m_bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e)
                {
                    m_error = e.Message;
                }
            });
        }

        public bool isDone => m_task.IsCompleted;
        public string error => isDone ? m_error : null;
        public string text => Encoding.UTF8.GetString(m_bytes);
        public Texture2D texture => new Texture2D(1, 1) { name = m_url };
        public override bool keepWaiting => !isDone;

        public void Dispose()
        {
        }
    }
}
