using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>
    /// A fresh iMenuDeveloper database for the data-layer tests: the SQL Server stand-in
    /// (stubs/SqlServer) started on a free port with 004_telveDor/sql/iMenuDeveloper.sql and seed.sql.
    /// </summary>
    public sealed class DataLayerDatabase : IDisposable
    {
        readonly Process process;
        readonly string dataDir;

        public string ConnectString { get; private set; }

        public DataLayerDatabase()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BackEnd.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN")
                ?? Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin"), "SqlServer.exe", SearchOption.AllDirectories).First();
            string sql = Path.Combine(root, "004_telveDor", "sql");
            dataDir = Path.Combine(Path.GetTempPath(), "imenu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDir);
            var info = new ProcessStartInfo("mono", string.Format("\"{0}\" --port 0 --data \"{1}\" --load iMenuDeveloper=\"{2}\" --load iMenuDeveloper=\"{3}\"",
                exe, dataDir, Path.Combine(sql, "iMenuDeveloper.sql"), Path.Combine(sql, "seed.sql")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            process = Process.Start(info);
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening "))
                throw new InvalidOperationException("stand-in did not start: " + line + process.StandardError.ReadToEnd());
            ConnectString = string.Format("Data Source={0};Initial Catalog=iMenuDeveloper;User ID=sa;Password=sa;Encrypt=False",
                line.Substring("listening ".Length).Trim().Replace(':', ','));
        }

        public void Dispose()
        {
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }

    static class Why
    {
        /// <summary>The business object's last error with its exception, for assertion messages.</summary>
        public static string Error(telveDor.Base b)
        {
            var f = typeof(telveDor.Base).GetField("lastError", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return b.ErrorMessage + " " + (f == null ? "" : Convert.ToString(f.GetValue(b)));
        }
    }

    [CollectionDefinition("DataLayer")]
    public class DataLayerCollection : ICollectionFixture<DataLayerDatabase> { }
}
