using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Configuration;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using iMenuWcfService;
using iMenuWcfService.Interface;
using Xunit;

namespace BackEnd.Tests.VELTELIX
{
    /// <summary>
    /// The bridge 008 as the POS program starts it, beside the service of this test run: 006 served
    /// with its Web.config's endpoints (SOAP at /soap, as 008's client expects) on a free port of 127.0.0.1, and the
    /// POS program's stand-in started as a process in a folder of its own, with 008, its config
    /// pointed at that port, and a home of its own for Mono's registry store where auto start is
    /// set. The stand-in starts 008 and prints what it is sent and answers.
    /// </summary>
    public class BridgePair : IDisposable
    {
        private readonly System.ServiceModel.ServiceHost _soap;
        private readonly Process _server;
        private readonly StringBuilder _output = new StringBuilder();
        private readonly string _root;

        public string Exchange { get; private set; }

        /// <summary>The service's address, as 008's config names it (…/iMenuService.svc).</summary>
        public string Url { get; private set; }

        /// <summary>008 in complex mode: it takes the tablets' tasks (the operations) from the service.</summary>
        public BridgePair() : this("1")
        {
            // The bridge's first round trip (its first service calls) is slow on Mono: an unknown
            // mode, which it answers itself, waits for it.
            Assert.False(Task("0", "{}").Result);
            Assert.Equal(3, Operation.Status);
            Assert.Equal("未实现接口0", Operation.ErrorMessage);
        }

        /// <param name="sendOrderMode">008's SendOrderMode: "0" simple mode, "1" complex mode.</param>
        /// <param name="posDatabase">The POS database of 008's dish refresh (every 5 s), or null for no refresh.</param>
        /// <param name="posArgs">More arguments of the POS stand-in, as its staff.</param>
        protected BridgePair(string sendOrderMode, string posDatabase = null, string posArgs = "")
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/iMenuService.svc";
            listener.Stop();
            Url = url;
            _soap = new System.ServiceModel.ServiceHost(typeof(iMenuService), new Uri(url));
            // The endpoints are those of 006's Web.config, which ServiceHost (WcfService) put in place: SOAP at "soap".
            // Opened without a synchronization context: the host runs its calls through the one current
            // at Open, and this thread's (xunit's, or WinForms' once a test made a form on it) is taken by
            // tests that wait, so calls of 008 and of the wizard would wait until their client timed out.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { _soap.Open(); }
            finally { SynchronizationContext.SetSynchronizationContext(context); }

            _root = Path.Combine(Path.GetTempPath(), "veltelix-pair-" + Guid.NewGuid().ToString("N"));
            var bin = Path.Combine(_root, "bin");
            Directory.CreateDirectory(bin);
            foreach (var file in new[] { "PosServer.exe", "PosServer.exe.config", "VELTELIX.exe", "Newtonsoft.Json.dll", "libuser32.so" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(bin, file));
            var config = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VELTELIX.exe.config"))
                .Replace("http://127.0.0.1:8090/iMenuService.svc", url);
            config = posDatabase == null ? Regex.Replace(config, "(name=\"AutoRefreshDishInfo\"[^>]*>\\s*<value>)1", "${1}0")
                : Regex.Replace(config, "(name=\"OEMDatabaseConnectString\"[^>]*>\\s*<value>)[^<]*", "${1}" + posDatabase).Replace("<value>60</value>", "<value>5</value>");
            config = Regex.Replace(config, "(name=\"SendOrderMode\"[^>]*>\\s*<value>)1", "${1}" + sendOrderMode);
            File.WriteAllText(Path.Combine(bin, "VELTELIX.exe.config"), config);

            // Mono keeps the registry under $HOME/.mono: 008's settings as its window stores them.
            var home = Path.Combine(_root, "home");
            var key = Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "wx");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values>\n<value name=\"AutoStart\" type=\"string\">1</value>\n<value name=\"MachineNo\" type=\"string\">001</value>\n</values>\n");

            Exchange = Path.Combine(_root, "exchange");
            Directory.CreateDirectory(Exchange);
            var start = new ProcessStartInfo("mono", "PosServer.exe \"" + Exchange + "\" " + posArgs)
            {
                WorkingDirectory = bin,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            _server = Process.Start(start);
            _server.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _server.BeginOutputReadLine();
            WaitFor("握手", 60);
        }

        /// <summary>
        /// Queues a tablet's task as the service's PdaTask does (the operation row of 004's
        /// OrderOperationAdd), waits until the bridge has set its status, then reads the answer
        /// through the service: PdaTask asked with the id of an answered task only reads it. (PdaTask
        /// itself waits inside the database for the answer; the SQL Server stand-in runs one
        /// statement at a time, so that wait would hold up the bridge's own service calls.)
        /// </summary>
        public InvokeResultTask Task(string mode, string content)
        {
            var connect = ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
            var id = Guid.NewGuid();
            Assert.Equal(0, new telveDor.dbDataContext(connect).OrderOperationAdd(id, mode, content));
            var store = new telveDor.OrderOperation(connect);
            var operation = new telveDor.OrderOperation();
            for (var i = 0; i < 1800 && store.Load(id, ref operation) && operation.Status == 1; i++) Thread.Sleep(100);
            Operation = operation;
            Assert.NotEqual(1, operation.Status);
            IiMenuService service = new iMenuService();
            return service.PdaTask(id.ToString(), mode, new OrderTask { Content = content });
        }

        /// <summary>The service's record of the last task: its status (2 done, 3 failed) and message.</summary>
        public telveDor.OrderOperation Operation { get; private set; }

        /// <summary>What the stand-in printed so far: its start, the handshake, each command and answer.</summary>
        public string Output
        {
            get { lock (_output) return _output.ToString(); }
        }

        public void WaitFor(string text, int seconds)
        {
            for (var i = 0; i < seconds * 10 && !Output.Contains(text); i++) Thread.Sleep(100);
            Assert.True(Output.Contains(text), "the POS stand-in did not print " + text + ":\n" + Output);
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr w, bool propagate, IntPtr mask, ref XButtonEvent e);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XButtonEvent
        {
            public int Type; public IntPtr Serial; public int SendEvent; public IntPtr Display, Window, Root, Subwindow, Time;
            public int X, Y, XRoot, YRoot; public uint State, Button; public int SameScreen;
        }

        /// <summary>
        /// Clicks the button of 008's window that shows this text as the mouse does (a press and a
        /// release of the left button in its window), again each second up to tries times until the
        /// POS stand-in prints reply; tells whether it did. Mono's WinForms titles a control's X
        /// window with its text and takes no click on a disabled control.
        /// </summary>
        public bool Click(string text, string reply, int tries = 20)
        {
            var display = XOpenDisplay(IntPtr.Zero);
            var button = Find(display, (IntPtr)long.Parse(Regex.Match(Output, @"握手：接口程序句柄 (\d+)").Groups[1].Value), text);
            Assert.NotEqual(IntPtr.Zero, button);
            for (var i = 0; i < tries && !Output.Contains(reply); i++)
            {
                foreach (var type in new[] { 4, 5 }) // ButtonPress, ButtonRelease
                {
                    var e = new XButtonEvent { Type = type, Display = display, Window = button, X = 5, Y = 5, State = type == 5 ? 0x100u : 0, Button = 1, SameScreen = 1 };
                    XSendEvent(display, button, true, (IntPtr)0xC, ref e);
                }
                XFlush(display);
                for (var j = 0; j < 10 && !Output.Contains(reply); j++) Thread.Sleep(100);
            }
            XCloseDisplay(display);
            return Output.Contains(reply);
        }

        /// <summary>The control's own window (the one inside the window titled text) below w, or zero.</summary>
        private static IntPtr Find(IntPtr display, IntPtr w, string text)
        {
            IntPtr root, parent, children, name;
            int count;
            XQueryTree(display, w, out root, out parent, out children, out count);
            for (var i = 0; i < count; i++)
            {
                var child = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                if (XFetchName(display, child, out name) != 0 && Marshal.PtrToStringAnsi(name) == text &&
                    XQueryTree(display, child, out root, out parent, out children, out count) != 0)
                    return Marshal.ReadIntPtr(children);
                var found = Find(display, child, text);
                if (found != IntPtr.Zero) return found;
            }
            return IntPtr.Zero;
        }

        public virtual void Dispose()
        {
            var bridge = Regex.Match(Output, @"pid (\d+)");
            if (bridge.Success)
            {
                try { Process.GetProcessById(int.Parse(bridge.Groups[1].Value)).Kill(); } catch (ArgumentException) { }
            }
            if (!_server.HasExited) _server.Kill();
            _server.WaitForExit(5000);
            // The service first ends the calls 008 made before it was stopped: one still running
            // when the host is aborted replies on a disposed response and ends the test run.
            Thread.Sleep(1000);
            _soap.Abort();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}

namespace BackEnd.Tests.VELTELIX
{
    /// <summary>The pair with 008 in simple mode: it sends the service's unsent orders.</summary>
    public class SimpleModePair : BridgePair
    {
        public SimpleModePair() : base("0")
        {
        }
    }
}
