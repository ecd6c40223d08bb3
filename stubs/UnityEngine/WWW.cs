// Stand-in for Unity's WWW and WWWForm: real HTTP (GET, or a form POST) on a background thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public sealed class WWW
    {
        /// <summary>
        /// Requests end after 30 seconds, with the timeout message as error; Unity's WWW sets no
        /// such limit.
        /// </summary>
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool done;
        string m_text = "", m_error;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try
                {
                    using HttpResponseMessage reply = form == null
                        ? await http.GetAsync(url)
                        : await http.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    string body = await reply.Content.ReadAsStringAsync();
                    if (reply.IsSuccessStatusCode) m_text = body;
                    else m_error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                }
                catch (Exception e)
                {
                    m_error = e.Message;
                }
                done = true;
            });
        }

        public bool isDone { get { return done; } }
        public string text { get { return done ? m_text : ""; } }
        public string error { get { return done ? m_error : null; } }
    }
}
