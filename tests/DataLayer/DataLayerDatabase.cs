using System;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>
    /// A fresh iMenuDeveloper database for the data-layer tests: the SQL Server stand-in with
    /// 004_telveDor/sql/iMenuDeveloper.sql and seed.sql loaded.
    /// </summary>
    public sealed class DataLayerDatabase : IDisposable
    {
        readonly TestSqlServer server = TestSqlServer.Start(
            "iMenuDeveloper=004_telveDor/sql/iMenuDeveloper.sql", "iMenuDeveloper=004_telveDor/sql/seed.sql");

        public string ConnectString { get { return server.ConnectionString("iMenuDeveloper"); } }

        public void Dispose() { server.Dispose(); }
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
