// Stand-in for the Unity engine's WWW: an HTTP GET run in the background from the constructor, waited on by
// a coroutine until isDone. The environment variable UNITY_WWW_HOSTS ("host=127.0.0.1:port[;host2=...]")
// sends the requests for a named host to this machine instead, over plain http.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool done;
        string failure, body;

        public bool isDone { get { return done; } }
        /// <summary>Null when the request succeeded; the network error or the status ("404 Not Found") otherwise.</summary>
        public string error { get { return done ? failure : null; } }
        public string text { get { return done ? body ?? "" : ""; } }
        public override bool keepWaiting { get { return !done; } }

        public WWW(string url)
        {
            Task.Run(() => Get(url));
        }

        /// <summary>The address the request goes to, after UNITY_WWW_HOSTS.</summary>
        static Uri Target(string url)
        {
            Uri uri = new Uri(url);
            string hosts = Environment.GetEnvironmentVariable("UNITY_WWW_HOSTS");
            if (string.IsNullOrEmpty(hosts)) return uri;
            foreach (string entry in hosts.Split(';'))
            {
                string[] pair = entry.Split('=');
                if (pair.Length != 2 || !string.Equals(pair[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
                string[] address = pair[1].Trim().Split(':');
                UriBuilder mapped = new UriBuilder(uri) { Scheme = "http", Host = address[0] };
                mapped.Port = address.Length > 1 ? int.Parse(address[1]) : 80;
                return mapped.Uri;
            }
            return uri;
        }

        async Task Get(string address)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(Target(address)))
                {
                    body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { failure = e.Message; }
            done = true;
        }

        /// <summary>Form-style escaping as Unity's: UTF-8, a space as +, the other reserved bytes as %xx.</summary>
        public static string EscapeURL(string s)
        {
            return s == null ? null : System.Web.HttpUtility.UrlEncode(s, Encoding.UTF8);
        }
    }
}
