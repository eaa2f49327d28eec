using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using PosPartnersStandIn;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>
    /// The service 006 as its host joins it, inside the test run: a fresh iMenuDeveloper and Oem
    /// database on the SQL Server stand-in, the POS partners' stand-ins, and the settings of
    /// 006_iMenuWcfService/Web.config pointed at them (ASP.NET's application path set for the logs).
    /// </summary>
    public sealed class ServiceHost : IDisposable
    {
        public TestSqlServer Sql { get; private set; }
        public QianMaiService QianMai { get; private set; }
        public SandoApi Sando { get; private set; }
        public string LogFolder { get; private set; }

        public ServiceHost()
        {
            Sql = TestSqlServer.Start("iMenuDeveloper=004_telveDor/sql/iMenuDeveloper.sql", "iMenuDeveloper=006_iMenuWcfService/sql/defaults.sql",
                "iMenuDeveloper=004_telveDor/sql/seed.sql", "Oem=stubs/PosDatabases/Oem.sql");
            QianMai = new QianMaiService(0);
            Sando = new SandoApi(0);
            QianMai.Staff["admin"] = "admin";
            Sando.Staff["admin"] = "admin";
            QianMai.Start();
            Sando.Start();
            // 006's Web.config pointed at this run's stand-ins, in a fresh application folder that also
            // takes the logs (HostingEnvironment.ApplicationPhysicalPath).
            LogFolder = Path.Combine(Sql.DataFolder, "web");
            Directory.CreateDirectory(LogFolder);
            string web = File.ReadAllText(Path.Combine(TestSqlServer.RepositoryRoot, "006_iMenuWcfService", "Web.config"))
                .Replace("127.0.0.1,14330", "127.0.0.1," + Sql.Port)
                .Replace("http://127.0.0.1:8091/", QianMai.Url)
                .Replace("http://127.0.0.1:8092/", Sando.Url);
            File.WriteAllText(Path.Combine(LogFolder, "Web.config"), web);
            AppDomain.CurrentDomain.SetData(".appPath", LogFolder + Path.DirectorySeparatorChar);
            // Outside an ASP.NET host, System.Web's configuration system finds no Web.config: once
            // System.Web has installed it, put one in its place that reads this Web.config.
            Assert.NotNull(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath);
            config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(LogFolder, "Web.config") }, ConfigurationUserLevel.None);
            object system = Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);
            system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, config);
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, system);
            Assert.StartsWith(Sql.ConnectionString("iMenuDeveloper"), ConfigurationManager.ConnectionStrings["Default"].ConnectionString);
        }

        static Configuration config;

        public string ConnectString { get { return Sql.ConnectionString("iMenuDeveloper"); } }

        /// <summary>Changes an appSetting of the running service (e.g. the OEM behind it).</summary>
        public static void Set(string key, string value)
        {
            config.AppSettings.Settings[key].Value = value;
            Assert.Equal(value, ConfigurationManager.AppSettings[key]);
        }

        public void Dispose()
        {
            QianMai.Dispose();
            Sando.Dispose();
            Sql.Dispose();
        }
    }

    [CollectionDefinition("WcfService")]
    public class WcfServiceCollection : ICollectionFixture<ServiceHost> { }
}
