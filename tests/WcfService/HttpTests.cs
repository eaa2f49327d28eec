using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>
    /// The service as README starts it (serve-aspnet.sh: fastcgi-mono-server4 behind nginx on
    /// 127.0.0.1), over this test run's databases: 006_iMenuWcfService with the tests' Web.config.
    /// </summary>
    public sealed class RunningService : IDisposable
    {
        readonly Process process;
        public string Url { get; private set; }

        public RunningService(ServiceHost host)
        {
            string app = Path.Combine(host.Sql.DataFolder, "app");
            Directory.CreateDirectory(app);
            string source = Path.Combine(TestSqlServer.RepositoryRoot, "006_iMenuWcfService");
            File.Copy(Path.Combine(host.LogFolder, "Web.config"), Path.Combine(app, "Web.config"));
            File.Copy(Path.Combine(source, "iMenuService.svc"), Path.Combine(app, "iMenuService.svc"));
            Process.Start("ln", "-s \"" + Path.Combine(source, "bin") + "\" \"" + Path.Combine(app, "bin") + "\"").WaitForExit();
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port + "/iMenuService.svc";
            process = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" \"{1}\" {2} \"{3}\"",
                Path.Combine(TestSqlServer.RepositoryRoot, "serve-aspnet.sh"), app, port, Path.Combine(host.Sql.DataFolder, "run"))) { UseShellExecute = false });
            for (int i = 0; i < 120; i++)
            {
                try { if (Get("/Ready") == "\"ready\"") return; }
                catch (WebException) { }
                Thread.Sleep(500);
            }
            throw new InvalidOperationException("the service did not start at " + Url);
        }

        public string Get(string path)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(Url + path);
        }

        public string Post(string path, string contentType, string body, string soapAction = null)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = contentType;
                if (soapAction != null) client.Headers["SOAPAction"] = soapAction;
                return client.UploadString(Url + path, body);
            }
        }

        public void Dispose()
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(10000);
        }
    }

    /// <summary>REST/JSON for the tablets and SOAP for the bridge, over HTTP.</summary>
    [Collection("WcfService")]
    public class HttpTests : IClassFixture<RunningService>
    {
        readonly RunningService web;
        readonly IiMenuService service = new iMenuService();
        public HttpTests(ServiceHost host, RunningService web) { this.web = web; }

        [Fact]
        public void REST_GET_answers_JSON_from_the_database()
        {
            Assert.True(service.DeviceAddEx("pad web", "1", "iPad", "1.0", "sn-web", "udid-web", PosImport.Department));
            string json = web.Get("/V2/Employee/Login/admin/21232f297a57a5a743894a0e4a801fc3/udid-web");
            Assert.Contains("\"Result\":true", json);
            Assert.Contains("\"总店\"", web.Get("/Department/udid-web"));
        }

        [Fact]
        public void REST_POST_opens_a_table_from_a_JSON_order()
        {
            var m = PosImport.Run(service, "web");
            string order = "{\"OrderId\":\"\",\"EmployeeId\":\"" + m.EmployeeId + "\",\"TableId\":\"" + m.Table1Id + "\",\"GuestNum\":3,\"iPadId\":\"" + m.Udid + "\",\"LanguageId\":\"zh-cn\",\"MenuId\":\"" + m.MenuBookId + "\"}";
            string json = web.Post("/OrderDishes/TableOrder/Create", "application/json; charset=utf-8", order);
            Assert.Contains("\"Result\":true", json);
            var last = service.GetTableLastOrder(m.Table1Id, m.Udid);
            Assert.Contains("\"Message\":\"" + last.TheOrder.OrderId + "\"", json);
        }

        [Fact]
        public void SOAP_client_calls_the_same_contract()
        {
            Assert.True(service.DeviceAddEx("pad soap", "1", "iPad", "1.0", "sn-soap", "udid-soap", PosImport.Department));
            var factory = new ChannelFactory<IiMenuService>(new BasicHttpBinding(), new EndpointAddress(web.Url + "/soap"));
            try
            {
                IiMenuService client = factory.CreateChannel();
                Assert.Equal("ready", client.AreYouReady());
                Assert.Equal(service.GetDepartmentId("udid-soap"), client.GetDepartmentId("udid-soap"));
                Assert.Equal("pad soap", client.DeviceLoad("udid-soap").Name);
            }
            finally { factory.Close(); }
        }
    }
}
