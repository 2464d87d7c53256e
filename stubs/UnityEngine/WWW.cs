// Stand-in for Unity's WWW (UnityEngine): a real HTTP GET made with HttpClient; a coroutine may yield it until done.
// And its WWWForm: a form's fields and files, kept for the service that posts it.
using System;
using System.Net.Http;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        readonly object m_Lock = new object();
        bool m_Done;
        string m_Error;
        byte[] m_Bytes = new byte[0];

        public WWW(string url)
        {
            this.url = url;
            s_Client.GetAsync(url).ContinueWith(t =>
            {
                byte[] bytes = new byte[0];
                string error = null;
                try
                {
                    HttpResponseMessage response = t.Result;
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e) { error = (e.GetBaseException() ?? e).Message; }
                lock (m_Lock) { m_Bytes = bytes; m_Error = error; m_Done = true; }
            });
        }

        public string url { get; }
        public bool isDone { get { lock (m_Lock) return m_Done; } }
        public string error { get { lock (m_Lock) return m_Error; } }
        public byte[] bytes { get { lock (m_Lock) return m_Bytes; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }

        /// <summary>
        /// Empty in this stub, so the request runs on; in Unity, disposing a WWW aborts an
        /// unfinished download.
        /// </summary>
        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly MultipartFormDataContent m_Content = new MultipartFormDataContent();

        public void AddField(string fieldName, string value)
        {
            m_Content.Add(new StringContent(value), fieldName);
        }

        /// <summary>
        /// No content type is set on the part here; Unity's form defaults it to
        /// application/octet-stream.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            m_Content.Add(new ByteArrayContent(contents), fieldName, fileName);
        }
    }
}
