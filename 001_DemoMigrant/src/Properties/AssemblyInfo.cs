using System.Reflection;

[assembly: AssemblyTitle("DemoMigrant")]
[assembly: AssemblyDescription("Simulator of the handheld-terminal gateway")]
// log4net reads its configuration from DemoMigrant.exe.config.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
