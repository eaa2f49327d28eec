// Stand-in for Microsoft SQL Server: a small TDS 7.4 server that keeps each catalog in a SQLite
// file and runs the T-SQL that this project's code and scripts use. Not a database product.
//   mono SqlServer.exe --port 14330 --data DIR [--load CATALOG=script.sql ...]
// Listens on 127.0.0.1 only; --port 0 picks a free port. Prints "listening 127.0.0.1:PORT"
// once the scripts are loaded.
using System;
using System.Collections.Generic;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14330; string data = null;
            var loads = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--load") loads.Add(args[i + 1]);
                else { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
            }
            if (data == null) { Console.Error.WriteLine("usage: SqlServer.exe --port P --data DIR [--load CATALOG=script.sql ...]"); return 2; }
            var server = new Server(data, port);
            foreach (var l in loads)
            {
                int eq = l.IndexOf('=');
                try { server.Engine.LoadScript(l.Substring(0, eq), l.Substring(eq + 1)); }
                catch (Exception e) { Console.Error.WriteLine("loading " + l + ": " + e.Message); return 1; }
            }
            try { server.Start(); }
            catch (System.Net.Sockets.SocketException e) { Console.Error.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + e.Message); return 1; }
            Console.WriteLine("listening 127.0.0.1:" + server.Port);
            Console.Out.Flush();
            new ManualResetEvent(false).WaitOne();
            return 0;
        }
    }
}
