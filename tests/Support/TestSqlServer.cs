using System;
using System.IO;
using SqlServerStandIn;

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) inside the test run, on a free port of
    /// 127.0.0.1 with a fresh temporary data folder, loads the given scripts and stops it on
    /// Dispose. Usage:
    ///   using (var sql = TestSqlServer.Start("Oem=stubs/PosDatabases/Oem.sql"))
    ///       new iMenuOemLib.dbDataContext(sql.ConnectionString("Oem"));
    /// Each argument is CATALOG=script path, relative to the repository root (or absolute).
    /// </summary>
    public sealed class TestSqlServer : IDisposable
    {
        readonly Server server;
        public string DataFolder { get; private set; }
        public int Port { get { return server.Port; } }

        TestSqlServer(string[] scripts)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
            server = new Server(DataFolder, 0);
            foreach (var s in scripts)
            {
                int eq = s.IndexOf('=');
                Load(s.Substring(0, eq), s.Substring(eq + 1));
            }
            server.Start();
        }

        public static TestSqlServer Start(params string[] scripts) { return new TestSqlServer(scripts); }

        /// <summary>Runs a T-SQL script (batches separated by GO) in a catalog.</summary>
        public void Load(string catalog, string script)
        {
            server.Engine.LoadScript(catalog, Path.IsPathRooted(script) ? script : Path.Combine(RepositoryRoot, script));
        }

        public string ConnectionString(string catalog)
        {
            return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + catalog + ";User ID=sa;Password=standin;Encrypt=False";
        }

        /// <summary>The folder that holds BackEnd.slnx, found upwards from the test assembly.</summary>
        public static string RepositoryRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "BackEnd.slnx"))) dir = dir.Parent;
                if (dir == null) throw new DirectoryNotFoundException("BackEnd.slnx not found above " + AppDomain.CurrentDomain.BaseDirectory);
                return dir.FullName;
            }
        }

        public void Dispose()
        {
            server.Dispose();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
