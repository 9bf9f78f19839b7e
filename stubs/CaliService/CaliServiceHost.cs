// Stand-in for the calibration HTTP service (the ERP login and the calibration upload API):
// answers login, sample, sample_kb and complete_conclusion_betch on loopback, keeps every body it
// receives and answers 401 to a token it has not issued. It logs in only the accounts it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace CaliService
{
    /// <summary>
    /// Start opens an HttpListener on loopback and a background thread that serves one request at a
    /// time, and Stop closes the listener so GetContext throws and the loop ends. Requests are
    /// routed by the last segment of their path. Login checks the account pair and adds a fresh
    /// token to a set shared under a lock, and every other segment needs an X-Token header holding
    /// such a token. Every body answered with HTTP 200 is appended to Received, and Bodies copies
    /// it under the same lock; this includes failed logins, whose 401 is only a code in the JSON.
    /// </summary>
    public class CaliServiceHost
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly Dictionary<string, string> _accounts = new Dictionary<string, string>();
        private Thread _thread;

        /// <summary>
        /// Bodies received per endpoint: "sample", "sample_kb", "complete_conclusion_betch", "Login".
        /// </summary>
        public Dictionary<string, List<string>> Received { get; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// accounts: "account:password" each; none gives the account cali01 with password pw.
        /// </summary>
        public CaliServiceHost(int port, params string[] accounts)
        {
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            foreach (string pair in accounts.Length > 0 ? accounts : new[] { "cali01:pw" })
            {
                int i = pair.IndexOf(':');
                _accounts[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }

        public List<string> Bodies(string endpoint)
        {
            lock (Received)
            {
                List<string> list;
                return Received.TryGetValue(endpoint, out list) ? new List<string>(list) : new List<string>();
            }
        }

        private void Run()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string body;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            string endpoint = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            endpoint = endpoint.Substring(endpoint.LastIndexOf('/') + 1);
            Console.WriteLine("{0} {1}", ctx.Request.Url.AbsolutePath, body);

            int status = 200;
            JObject reply;
            if (endpoint == "Login")
            {
                JObject login = JObject.Parse(body);
                string password;
                if (!_accounts.TryGetValue((string)login["account"] ?? "", out password) || password != (string)login["password"])
                {
                    reply = new JObject { ["code"] = "401", ["message"] = "wrong account or password" };
                }
                else
                {
                    string token = Guid.NewGuid().ToString("N");
                    lock (_tokens)
                        _tokens.Add(token);
                    reply = new JObject { ["code"] = "200", ["message"] = "ok", ["token"] = token };
                }
            }
            else
            {
                bool known;
                lock (_tokens)
                    known = _tokens.Contains(ctx.Request.Headers["X-Token"] ?? "");
                if (!known)
                {
                    status = 401;
                    reply = new JObject { ["success"] = false, ["message"] = "token invalid" };
                }
                else
                {
                    JToken.Parse(body);
                    reply = new JObject { ["success"] = true, ["message"] = "ok" };
                }
            }
            if (status == 200)
            {
                lock (Received)
                {
                    if (!Received.ContainsKey(endpoint))
                        Received[endpoint] = new List<string>();
                    Received[endpoint].Add(body);
                }
            }

            byte[] data = Encoding.UTF8.GetBytes(reply.ToString());
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// CaliService.exe [port [account:password ...]]: serves on http://127.0.0.1:port/ (default 18080) until Enter.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            CaliServiceHost host = new CaliServiceHost(port, args.Skip(1).ToArray());
            host.Start();
            Console.WriteLine("calibration service stand-in on http://127.0.0.1:{0}/", port);
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            host.Stop();
        }
    }
}
