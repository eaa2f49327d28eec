// Stand-in base for the POS partners' services: a small HTTP server on 127.0.0.1 that keeps every
// request it was sent (Received) and answers it through Answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PosPartnersStandIn
{
    public abstract class PartnerServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<string> received = new List<string>();
        public int Port { get; private set; }

        /// <summary>Staff of the POS: work number → password.</summary>
        public Dictionary<string, string> Staff { get; private set; }

        protected PartnerServer(int port)
        {
            Staff = new Dictionary<string, string>();
            Port = port == 0 ? FreePort() : port;
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        }

        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        /// <summary>What the service was sent, one entry a request, oldest first.</summary>
        public List<string> Received { get { lock (received) return new List<string>(received); } }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string contentType;
                    string answer;
                    lock (received)
                    {
                        string request = body.Length > 0 ? body : Uri.UnescapeDataString(context.Request.Url.Query);
                        received.Add(request);
                        Console.WriteLine(GetType().Name + " <- " + request);
                        answer = Answer(context.Request, body, out contentType);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = contentType;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    Console.Error.WriteLine(e);
                }
                context.Response.Close();
            }
        }

        protected abstract string Answer(HttpListenerRequest request, string body, out string contentType);

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
