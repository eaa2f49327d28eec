/*
 * Runs the service the way it runs in production, over real HTTP, and calls it both as REST/JSON
 * and as SOAP. RunningService starts a separate SQL Server process under mono and reads its port
 * from that process's first output line. It copies Web.config and iMenuService.svc into a
 * temporary app folder, rewriting the port and OEM setting, links the bin folder, starts
 * serve-aspnet.sh on a free port, and polls /Ready until the service answers. xUnit creates one
 * RunningService for all HttpTests through IClassFixture, so rows made by one test stay in the
 * same databases for the others, and each test keeps its own udid or code prefix. Dispose stops
 * both processes and removes the temporary folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using iMenuWcfService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>
    /// The service as README starts it: the SQL Server stand-in as its own program with the
    /// databases of start.sh, and serve-aspnet.sh (fastcgi-mono-server4 behind nginx on 127.0.0.1)
    /// serving 006_iMenuWcfService with its Web.config pointed at that stand-in and OEM 正威
    /// (the Oem database; its login is that of 简单模式).
    /// </summary>
    public sealed class RunningService : IDisposable
    {
        /// <summary>
        /// Both processes are kept so Dispose can stop them; only sql redirects its output, because
        /// its first line carries the port.
        /// </summary>
        readonly Process sql, web;
        /// <summary>
        /// The port text read from the SQL process, used both in the rewritten Web.config and in
        /// ConnectionString.
        /// </summary>
        readonly string sqlPort;
        /// <summary>
        /// A fresh folder per fixture (a GUID in "N" form, 32 hex digits) that holds app, data and
        /// run; Dispose deletes it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "imenu-web-" + Guid.NewGuid().ToString("N"));
        public string Url { get; private set; }

        public RunningService()
        {
            string root = TestSqlServer.RepositoryRoot, source = Path.Combine(root, "006_iMenuWcfService"), app = Path.Combine(folder, "app");
            Directory.CreateDirectory(app);
            // The scripts that start-database.sh loads on the first start (its --load lines).
            string loads = string.Join(" ", Regex.Matches(File.ReadAllText(Path.Combine(root, "start-database.sh")), "--load (\\w+)=\"\\$root/([^\"]+)\"").Cast<Match>()
                .Select(l => string.Format("--load {0}=\"{1}\"", l.Groups[1].Value, Path.Combine(root, l.Groups[2].Value))));
            // The --load options are rebuilt with absolute paths, so --load X="$root/a/b.sql"
            // becomes --load X="<root>/a/b.sql". With --port 0 no port is fixed here, which is why
            // it is read back from the output.
            sql = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port 0 --data \"{1}\" {2}",
                Path.Combine(root, "stubs", "SqlServer", "bin", "Release", "net48", "SqlServer.exe"), Path.Combine(folder, "data"), loads))
                { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the first line arrives; null, when the process ends silently,
            // becomes "" so the assertion fails with a message instead of a null reference.
            string listening = sql.StandardOutput.ReadLine() ?? "";
            Assert.StartsWith("listening 127.0.0.1:", listening);
            sqlPort = listening.Substring("listening 127.0.0.1:".Length).Trim();
            // Both changes are plain text replacements, so if Web.config does not contain these
            // exact literals, nothing changes and no error is raised.
            File.WriteAllText(Path.Combine(app, "Web.config"), File.ReadAllText(Path.Combine(source, "Web.config"))
                .Replace("127.0.0.1,14330", "127.0.0.1," + sqlPort).Replace("\"OEM\" value=\"简单模式\"", "\"OEM\" value=\"正威\""));
            File.Copy(Path.Combine(source, "iMenuService.svc"), Path.Combine(app, "iMenuService.svc"));
            // bin is linked rather than copied, and WaitForExit makes sure the link exists before
            // the web server starts; ln requires a Unix-like host.
            Process.Start("ln", "-s \"" + Path.Combine(source, "bin") + "\" \"" + Path.Combine(app, "bin") + "\"").WaitForExit();
            int port = WebSite.FreePort();
            // Get, Post and Soap all build on this Url, so every call targets this instance.
            Url = "http://127.0.0.1:" + port + "/iMenuService.svc";
            // With UseShellExecute off, web.Id is the bash process that runs the script, which is
            // the process Dispose signals.
            web = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" \"{1}\" {2} \"{3}\"",
                Path.Combine(root, "serve-aspnet.sh"), app, port, Path.Combine(folder, "run"))) { UseShellExecute = false });
            // This waits at most 120 tries × 500 ms, about a minute. A WebException (refused
            // connection or error status) just means the service is not ready yet, and the answer
            // must be exactly the JSON string "ready", quotes included.
            for (int i = 0; i < 120; i++)
            {
                try { if (Get("/Ready") == "\"ready\"") return; }
                catch (WebException) { }
                Thread.Sleep(500);
            }
            // The constructor throws, so xUnit fails every test in the class.
            throw new InvalidOperationException("the service did not start at " + Url);
        }

        public string ConnectionString(string catalog)
        {
            // Gives the tests direct access to the databases the service itself uses; catalog is a
            // database name such as "Oem" or "iMenuDeveloper".
            return "Data Source=127.0.0.1," + sqlPort + ";Initial Catalog=" + catalog + ";User ID=sa;Password=standin;Encrypt=False";
        }

        /// <summary>A SOAP client of the service, as the bridge 008 calls it.</summary>
        public IiMenuService Soap()
        {
            // Uses the same binding and /soap address as SOAP_client_calls_the_same_contract.
            return new ChannelFactory<IiMenuService>(new BasicHttpBinding(), new EndpointAddress(Url + "/soap")).CreateChannel();
        }

        public string Get(string path)
        {
            // UTF-8 decoding keeps the Chinese names in answers intact, and DownloadString throws
            // WebException on an error status, which the start-up loop relies on.
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(Url + path);
        }

        public string Post(string path, string json)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // JSON routes read the body as UTF-8 JSON; UploadString sends it with POST.
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                return client.UploadString(Url + path, json);
            }
        }

        public void Dispose()
        {
            // The web process is stopped with a plain kill (SIGTERM) and given 10 s to exit; the
            // SQL process is killed outright and given 5 s.
            Process.Start("kill", web.Id.ToString()).WaitForExit();
            web.WaitForExit(10000);
            sql.Kill();
            sql.WaitForExit(5000);
            // Deletion is best effort: an IOException leaves the folder in place without failing
            // the run.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    /// <summary>REST/JSON for the tablets and SOAP for the bridge, over HTTP.</summary>
    public class HttpTests : IClassFixture<RunningService>
    {
        /// <summary>
        /// The fixed GUID of the default department, which every registration in these tests uses.
        /// </summary>
        const string Department = PosImport.Department;
        readonly RunningService web;
        public HttpTests(RunningService web) { this.web = web; }

        [Fact]
        public void REST_GET_registers_a_tablet_and_signs_staff_in_with_JSON_answers()
        {
            // The path segments are name, number, type, version, serial, udid and department; the
            // space is escaped as %20, and the answer is the JSON literal true.
            Assert.Equal("true", web.Get("/Device/pad%20web/1/iPad/1.0/sn-web/udid-web/" + Department));
            // On success, Message carries the employee id; the next test uses it as EmployeeId.
            var login = JObject.Parse(web.Get("/V2/Employee/Login/admin/21232f297a57a5a743894a0e4a801fc3/udid-web"));
            Assert.True((bool)login["Result"], (string)login["Message"]);
            Assert.Equal("总店", (string)JObject.Parse(web.Get("/Department/udid-web"))["Name"]);
            // A wrong password hash returns Result false in the body, not an HTTP error.
            Assert.False((bool)JObject.Parse(web.Get("/V2/Employee/Login/admin/wrong/udid-web"))["Result"]);
        }

        [Fact]
        public void REST_POST_opens_a_table_from_a_JSON_order()
        {
            Assert.Equal("true", web.Get("/Device/pad%20post/1/iPad/1.0/sn-post/udid-post/" + Department));
            string employeeId = (string)JObject.Parse(web.Get("/V2/Employee/Login/admin/21232f297a57a5a743894a0e4a801fc3/udid-post"))["Message"];
            // The body is "{}" because the department is in the path, and the new menu book's id
            // comes back in Message.
            string menuId = (string)JObject.Parse(web.Post("/WX/WxMenuAdd/" + Department, "{}"))["Message"];
            // The non-ASCII table name is escaped because it is a path segment.
            Assert.True((bool)JObject.Parse(web.Post("/WX/Table/W1/" + Uri.EscapeDataString("窗边一号"), "{}"))["Result"]);
            // Tables added through /WX/Table land in the area coded POS; Single fails if there is
            // none or more than one.
            string areaId = (string)JArray.Parse(web.Get("/Areas/udid-post")).Single(a => (string)a["Code"] == "POS")["AreaId"];
            string tableId = (string)JArray.Parse(web.Get("/Tables/" + areaId)).Single(t => (string)t["Code"] == "W1")["TableId"];
            // An empty OrderId asks for a new order, and on success Message holds its id, which
            // LastOrder must return.
            var opened = JObject.Parse(web.Post("/OrderDishes/TableOrder/Create", new JObject { ["OrderId"] = "", ["EmployeeId"] = employeeId, ["TableId"] = tableId,
                ["GuestNum"] = 3, ["iPadId"] = "udid-post", ["LanguageId"] = "zh-cn", ["MenuId"] = menuId }.ToString()));
            Assert.True((bool)opened["Result"], (string)opened["Message"]);
            var last = JObject.Parse(web.Get("/Table/LastOrder/" + tableId + "/udid-post"));
            Assert.Equal((string)opened["Message"], (string)last["TheOrder"]["OrderId"]);
            // A table id that names no table is refused with Result false.
            Assert.False((bool)JObject.Parse(web.Post("/OrderDishes/TableOrder/Create", new JObject { ["OrderId"] = "", ["TableId"] = "x" }.ToString()))["Result"]);
        }

        [Fact]
        public void REST_GET_lists_the_recommended_dishes_and_the_seasonal_dishes_of_a_catalogue()
        {
            var client = web.Soap();
            // The "rc" prefix keeps these codes apart from the other tests' rows in the shared
            // databases.
            var m = PosImport.Run(client, "rc");
            PosImport.Ok(client.WxProductRecommendAdd(m.Dish1, ""));
            // Only Dish1 was recommended, so the list holds exactly one dish.
            Assert.Equal(m.Dish1, (string)JArray.Parse(web.Get("/Dishes/Recommend/" + m.MenuBookId + "/" + m.Udid)).Single()["DishNo"]);
            // A catalogue (cuisines of type 2) with a seasonal dish, as the back office sets them up.
            string conn = web.ConnectionString("iMenuDeveloper");
            Guid department = new Guid(Department), catalogue = Guid.NewGuid();
            // The seasonal dish is written straight into the database, and its ProductId is read
            // after Add to link it below.
            var season = new telveDor.SeasonDish(conn);
            Assert.True(season.Add(false, 4, 88m, "rcS1", Guid.Empty, department, 1, 88m, false, 1, "zh-cn", "石斑鱼", "清蒸", "斤", 0, "000000", 1, "", true));
            // The cuisine gets type 2 and hangs under the menu book's first cook style.
            Assert.True(new telveDor.Cuisines(conn).Add(catalogue, 2, new Guid(client.ListCookStyles(m.MenuBookId, "zh-cn")[0].CookStyleId), null, 1, "",
                new Guid(m.MenuBookId), "时价", "", "", "zh-cn", 2, "rcC2", 0));
            Assert.True(new telveDor.CuisinesProduct(conn).Add(catalogue, department, season.ProductId, 1, 0));
            // Only rcS1 is linked to the catalogue, so route /Dishes/3 returns exactly it.
            Assert.Equal("rcS1", (string)JArray.Parse(web.Get("/Dishes/3/" + catalogue + "/" + m.Udid)).Single()["DishNo"]);
        }

        [Fact]
        public void Two_orders_sent_to_the_RalneBex_POS_reach_the_open_bill_of_their_table()
        {
            var client = web.Soap();
            var m = PosImport.Run(client, "zw");
            // the first dish is also ticked into a second category (one more row of viewProduct)
            PosImport.Ok(client.WxCuisinesAdd(m.MenuBookId, m.CookStyle, "zwC2", "啤酒zw", "2"));
            string beer = client.ListCuisinesByCookStyle(client.ListCookStyles(m.MenuBookId, "zh-cn")[0].CookStyleId, "zh-cn").Single(c => c.Name == "啤酒zw").CuisinesId;
            Assert.True(new telveDor.CuisinesProduct(web.ConnectionString("iMenuDeveloper")).Add(new Guid(beer), new Guid(Department), new Guid(m.Dish1Id), 1, 0));
            // The unit prices sent here (26 and 18), not the menu prices, count: 1 × 26 + 2 × 18 =
            // 62, checked below.
            var first = client.SimpleOrderAddOnceV2(m.NewDetail(m.Table1Id, m.NewDish("", m.Dish1Id, m.Dish1, 1, 26)));
            Assert.True(first.Result, first.Message);
            var second = client.SimpleOrderAddOnceV2(m.NewDetail(m.Table1Id, m.NewDish("", m.Dish2Id, m.Dish2, 2, 18)));
            Assert.True(second.Result, second.Message);
            using (var db = new iMenuOemLib.dbDataContext(web.ConnectionString("Oem")))
            {
                // Single asserts that both orders joined one open bill for the table instead of
                // making two.
                var bill = db.pos_detail.Single(x => x.PTABLE == m.Table1);
                Assert.Equal(62.0, bill.out_payfor);
                // Each dish is listed once despite Dish1's two category rows, in insertion order
                // (by id).
                Assert.Equal(new[] { m.Dish1, m.Dish2 }, db.ExecuteQuery<string>("SELECT list FROM pos_dish WHERE POSCODE = {0} ORDER BY id", bill.POSCODE).ToArray());
                Assert.Equal(new[] { 1.0, 2.0 }, db.ExecuteQuery<double>("SELECT numb FROM pos_dish WHERE POSCODE = {0} ORDER BY id", bill.POSCODE).ToArray());
            }
        }

        [Fact]
        public void SOAP_client_calls_the_same_contract()
        {
            // The test owns this factory, so it closes it in finally even when an assertion fails.
            var factory = new ChannelFactory<IiMenuService>(new BasicHttpBinding(), new EndpointAddress(web.Url + "/soap"));
            try
            {
                IiMenuService client = factory.CreateChannel();
                Assert.Equal("ready", client.AreYouReady());
                Assert.True(client.DeviceAddEx("pad soap", "1", "iPad", "1.0", "sn-soap", "udid-soap", Department));
                Assert.Equal("pad soap", client.DeviceLoad("udid-soap").Name);
                Assert.Equal("1", client.GetDepartmentId("udid-soap"));
                // An unknown udid gives null rather than a fault.
                Assert.Null(client.DeviceLoad("udid-none"));
            }
            finally { factory.Close(); }
        }
    }
}
