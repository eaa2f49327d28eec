/*
 * Runs receiver.py under python3, giving it a port path inside a new temporary folder, and queues
 * each line the script prints. It waits for the script's ready line and then builds an Accessor on
 * that port, with a DemoInvoker and a Download of the block's items. Control writes a line to the
 * script's input. WaitFor and ReadMemory take lines from the same queue, so lines of other kinds
 * read while waiting are dropped. Dispose stops the Accessor, asks the script to quit, kills it
 * after five seconds and deletes the folder.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Migrant;
using Migrant.Blocks;

namespace BackEnd.Tests.Migrant
{
    /// <summary>
    /// Runs the receiver stand-in (stubs/MigrantDevice/receiver.py) on a pty linked at PortName,
    /// and one Accessor on it answered by the simulator's DemoInvoker.
    /// </summary>
    public sealed class ReceiverDevice : IDisposable
    {
        private readonly Process _process;
        private readonly BlockingCollection<string> _events = new BlockingCollection<string>();
        private readonly string _folder;

        public ReceiverDevice(Block block, params byte[] codes)
        {
            // A new folder for each device keeps the port paths of separate devices apart.
            _folder = Path.Combine(Path.GetTempPath(), "receiver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            PortName = Path.Combine(_folder, "COM3");
            var script = Path.Combine(Root, "stubs", "MigrantDevice", "receiver.py");
            _process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" \"{1}\"", script, PortName))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // A null Data marks the end of output and is not queued.
            _process.OutputDataReceived += (sender, e) => { if (e.Data != null) _events.Add(e.Data); };
            _process.BeginOutputReadLine();
            // The constructor blocks here, for up to 30 seconds, and the Accessor is only built
            // once ready has been printed.
            WaitFor("ready");

            var meta = new AccessorMeta { Com = 1, PortName = PortName, CannelNumber = 0, SystemNumber = 1, Power = 7 };
            // These codes appear in the script's link line, as "link 1 1,2" for codes 1 and 2.
            meta.Codes4PDA.AddRange(codes);
            Invoker = new Demo_Migrant.DemoInvoker();
            Task = new Download(block.DownloadItems);
            Accessor = new Accessor("演示酒店", meta, Invoker, block, Task, Task);
            // The Download and the Accessor refer to each other, so this is set after both exist.
            Task.Accessors = new IAccessing[] { Accessor };
        }

        /// <summary>
        /// The repository root, found from the test program's folder.
        /// </summary>
        private static string Root
        {
            get
            {
                var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(folder.FullName, "BackEnd.slnx"))) folder = folder.Parent;
                return folder.FullName;
            }
        }

        public string PortName { get; private set; }
        public Demo_Migrant.DemoInvoker Invoker { get; private set; }
        public Download Task { get; private set; }
        public Accessor Accessor { get; private set; }

        public void Control(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        /// <summary>
        /// The next event line of the stand-in that starts with the given word; others are skipped.
        /// </summary>
        public string WaitFor(string word, int seconds = 30)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            string line;
            // The wait is what is left of the deadline, never below zero, so a late loop still
            // makes one non-blocking take before timing out.
            while (_events.TryTake(out line, Math.Max(0, (int)(deadline - DateTime.Now).TotalMilliseconds)))
                if (line.Split(' ')[0] == word) return line;
            throw new TimeoutException("the receiver stand-in sent no " + word);
        }

        public byte[] ReadMemory(int address, int length)
        {
            Control(string.Format("read {0:X} {1}", address, length));
            // A memory line with no hex part gives an empty array.
            var hex = WaitFor("memory").Split(' ').ElementAtOrDefault(1) ?? string.Empty;
            // Two hex digits make each byte.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        public void Dispose()
        {
            try
            {
                // An InvalidOperationException from Stop is ignored, so the script and the folder
                // are still cleaned up.
                Accessor.Stop();
            }
            catch (InvalidOperationException)
            {
            }
            try
            {
                Control("quit");
                // Any failure while quitting or killing is swallowed for the same reason.
                if (!_process.WaitForExit(5000)) _process.Kill();
            }
            catch (Exception)
            {
            }
            Directory.Delete(_folder, true);
        }
    }
}
