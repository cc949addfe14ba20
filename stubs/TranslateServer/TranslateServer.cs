// Stand-in for the web translation endpoint the scripts call (GET /translate_a/single?...&q=TEXT): a small
// HTTP server on 127.0.0.1 that "translates" each text into itself, in the nested-array shape of the reply.
// WWW reaches it through UNITY_WWW_HOSTS = HostMapping. Fail makes it answer 500.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TranslateStub
{
    public sealed class TranslateServer : IDisposable
    {
        public const string Host = "translate.googleapis.com";
        readonly TcpListener listener;
        int requests;

        /// <summary>When true every request is answered 500.</summary>
        public volatile bool Fail;
        public int Port { get; private set; }
        /// <summary>Requests answered so far, whatever the status.</summary>
        public int Requests { get { return Volatile.Read(ref requests); } }
        /// <summary>The UNITY_WWW_HOSTS entry that sends the scripts' requests here.</summary>
        public string HostMapping { get { return Host + "=127.0.0.1:" + Port; } }

        TranslateServer()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(Accept);
        }

        public static TranslateServer Start() { return new TranslateServer(); }

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; } // stopped
                _ = Task.Run(() => Serve(client));
            }
        }

        async Task Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = await reader.ReadLineAsync();
                    if (requestLine == null) return;
                    for (string header = await reader.ReadLineAsync(); !string.IsNullOrEmpty(header); header = await reader.ReadLineAsync()) { }
                    string[] parts = requestLine.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    int query = target.IndexOf('?');
                    string path = query < 0 ? target : target.Substring(0, query);
                    int status = 200;
                    string body;
                    if (Fail) { status = 500; body = "Internal Server Error"; }
                    else if (parts[0] != "GET" || path != "/translate_a/single") { status = 404; body = "Not Found"; }
                    else
                    {
                        // Only the q parameter is read; the source and target languages that the
                        // real endpoint takes are ignored.
                        string text = Query(query < 0 ? "" : target.Substring(query + 1), "q") ?? "";
                        string quoted = Quote(text);
                        // The reply gives the text back as its own translation and always names
                        // "en" as the detected language, where the real service translates and
                        // detects.
                        body = "[[[" + quoted + "," + quoted + ",null,null,1]],null,\"en\"]";
                    }
                    byte[] content = Encoding.UTF8.GetBytes(body);
                    string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : body) + "\r\n"
                        + "Content-Type: " + (status == 200 ? "application/json" : "text/plain") + "; charset=UTF-8\r\n"
                        + "Content-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
                    Interlocked.Increment(ref requests);
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    await stream.WriteAsync(headBytes, 0, headBytes.Length);
                    await stream.WriteAsync(content, 0, content.Length);
                    await stream.FlushAsync();
                }
                catch (Exception) { } // the client went away
            }
        }

        /// <summary>A parameter of a query string, URL-decoded (+ as space), or null.</summary>
        static string Query(string query, string name)
        {
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq >= 0 && pair.Substring(0, eq) == name) return WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return null;
        }

        static string Quote(string s)
        {
            StringBuilder b = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') b.Append('\\').Append(c);
                else if (c < ' ') b.Append("\\u").Append(((int)c).ToString("x4"));
                else b.Append(c);
            }
            return b.Append('"').ToString();
        }

        public void Dispose() { listener.Stop(); }
    }
}
