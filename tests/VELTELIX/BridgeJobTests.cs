using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Configuration;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using global::VELTELIX;
using BackEnd.Tests.WcfService;
using iMenuWcfService;
using iMenuWcfService.Interface;
using Xunit;

namespace BackEnd.Tests.VELTELIX
{
    /// <summary>
    /// 008's jobs end to end: a tablet's task queued through the service is picked up by 008 in
    /// auto mode (complex mode), sent to the POS program's stand-in as a command file and message
    /// 0x500, answered, and its status read back from the service. Needs an X display (test.sh
    /// starts Xvfb where there is none).
    /// </summary>
    [Collection("WcfService")]
    public class BridgeJobTests : IClassFixture<BridgePair>
    {
        private readonly IiMenuService _service = new iMenuService();
        private readonly BridgePair _pair;

        public BridgeJobTests(ServiceHost host, BridgePair pair)
        {
            _pair = pair;
        }

        private static string Dish(string no, string id, string name, decimal num, decimal price, string type)
        {
            return "{\"DishType\":\"" + type + "\",\"DishNo\":\"" + no + "\",\"DishId\":\"" + id + "\",\"Name\":\"" + name + "\",\"Unit\":\"份\",\"Num\":" + num +
                   ",\"UnitPrice\":" + price + ",\"Price\":" + num * price + ",\"BatchNo\":1,\"Spec\":\"[]\"}";
        }

        /// <summary>The tablet's task content for its table: the order's, the device's and the table's fields, then extra ones.</summary>
        private static string OnTable(PosImport m, string orderId, string extra)
        {
            return "{\"OrderId\":\"" + orderId + "\",\"DeviceUdid\":\"" + m.Udid + "\",\"TableNo\":\"" + m.Table1 + "\",\"TableId\":\"" + m.Table1Id +
                   "\",\"EmployeeId\":\"" + m.EmployeeId + "\"" + extra + "}";
        }

        /// <summary>
        /// Orders dish 1 twice and a temporary dish on table 1 (mode 8); returns the order id. The
        /// temporary dish is typed in at the tablet under the number 9001 and stored by the service
        /// against a product of the menu (dish 2 here).
        /// </summary>
        private string Order(PosImport m)
        {
            var orderId = Guid.NewGuid().ToString();
            var dishes = Dish(m.Dish1, m.Dish1Id, "宫保鸡丁", 2, 28.5m, "0") + "," + Dish("9001", m.Dish2Id, "时价海鲜", 1, 88, "1");
            var order = _pair.Task("8", OnTable(m, orderId, ",\"Comment\":\"[]\",\"PeopleNum\":3,\"Dishes\":[" + dishes + "]"));
            Assert.True(order.Result, order.Message + " " + order.Content + "\n" + _pair.Output);
            return orderId;
        }

        [Fact]
        public void AnOrderWithATemporaryDish_GoesToThePos_AndIsStoredInTheService()
        {
            var m = PosImport.Run(_service, "v1");
            var orderId = Order(m);

            Assert.Matches(@"T1: DC   001 / " + m.Table1 + @" .*/ " + m.Table1 + @" +" + m.Dish1 + " +2 ", _pair.Output);
            Assert.Matches(@"T1: JC   001 / " + m.Table1 + @" +9001 份 +时价海鲜 +1 +88 ", _pair.Output);
            var stored = _service.GetTableLastOrder(m.Table1Id, m.Udid);
            Assert.True(stored.Result, stored.Message);
            Assert.Equal(orderId, stored.TheOrder.OrderId);

            // The POS takes an order that the service cannot store (no table id): the tablet is told.
            var unstored = OnTable(m, Guid.NewGuid().ToString(), ",\"Comment\":\"[]\",\"PeopleNum\":1,\"Dishes\":[" + Dish(m.Dish1, m.Dish1Id, "宫保鸡丁", 1, 28.5m, "0") + "]");
            Assert.False(_pair.Task("8", unstored.Replace(m.Table1Id, "")).Result);
            Assert.Equal("送单失败", _pair.Operation.ErrorMessage);
        }

        [Fact]
        public void TableJobs_AnswerFromWhatThePosWasSent()
        {
            var m = PosImport.Run(_service, "v2");
            var orderId = Order(m);

            var status = _pair.Task("12", OnTable(m, orderId, ""));
            Assert.True(status.Result, status.Message);
            Assert.Contains(m.Table1 + " 2 0人 2个菜", status.Content);

            var hurry = _pair.Task("10", OnTable(m, orderId, ""));
            Assert.True(hurry.Result, hurry.Message + hurry.Content);

            var serve = OnTable(m, orderId, ",\"DishNo\":\"" + m.Dish1 + "\",\"OrderDishId\":\"\"");
            Assert.True(_pair.Task("11", serve).Result);
            Assert.False(_pair.Task("11", serve).Result);
            Assert.Equal("划菜失败", _pair.Operation.ErrorMessage);
            Assert.Contains("R1: GT   001 / 划菜失败：该台没有未上的此菜", _pair.Output);

            var idle = _pair.Task("13", OnTable(m, orderId, ""));
            Assert.True(idle.Result, idle.Message);
            Assert.DoesNotContain(m.Table1, idle.Content);

            // The POS terminal 001 (008's machine number) registered in the store, as the bill's
            // dishes are looked up through the store of the device the bill names.
            var connect = ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
            Guid? terminal = Guid.Empty;
            Assert.True(new telveDor.Device(connect).Add(ref terminal, "iPad", "001", "", "", m.Udid + "-001", 1, "pad 001", "", "", new Guid(PosImport.Department), "001", ""));
            Func<int> dishes = () => new telveDor.dbDataContext(connect).OrderDish.Count(d => d.OrderId == new Guid(orderId));
            var before = dishes();
            var bill = _pair.Task("14", OnTable(m, orderId, ""));
            Assert.True(bill.Result, bill.Message + " " + bill.Content + "\n" + _pair.Output);
            Assert.Matches(@"R1: ZDCX 001 / " + m.Table1 + " ", _pair.Output);
            Assert.True(dishes() > before, "the bill's dishes did not reach the order\n" + _pair.Output);
        }

        [Fact]
        public void ReturningADish_TakesItOffTheTable_AndFailsWhenThePosHasNoneLeft()
        {
            var m = PosImport.Run(_service, "v3");
            var orderId = Order(m);
            var back = OnTable(m, orderId, ",\"DishNo\":\"" + m.Dish1 + "\",\"DishId\":\"" + m.Dish1Id +
                                           "\",\"Num\":-2,\"Unit\":\"份\",\"BatchNo\":1,\"Price\":57,\"UnitPrice\":28.5,\"BackRemark\":\"[{\\\"Title\\\":\\\"点错了\\\"}]\"");

            var returned = _pair.Task("9", back);
            Assert.True(returned.Result, returned.Message + " " + returned.Content + "\n" + _pair.Output);
            Assert.Matches(@"T1: TC   001 / " + m.Table1 + " +" + m.Dish1 + " +2.0 +份 +点错了", _pair.Output);

            Assert.False(_pair.Task("9", back).Result);
            Assert.Equal(3, _pair.Operation.Status);
            Assert.Equal("退菜失败", _pair.Operation.ErrorMessage);
            Assert.Contains("R1: TC   001 / 退菜失败：该台没有点此菜", _pair.Output);
        }

        [Fact]
        public void AllTableStatus_ReachesTheService()
        {
            var m = PosImport.Run(_service, "v4");
            Order(m);

            var all = _pair.Task("116", "{\"AreaId\":\"" + m.AreaId + "\",\"DeviceUdid\":\"" + m.Udid + "\"}");
            Assert.True(all.Result, all.Message + " " + all.Content + "\n" + _pair.Output);
            Assert.Contains("T1: ZTCX 001", _pair.Output);
        }

        /// <summary>A fixed-width field as the POS exports it: padded to its width in bytes of the ANSI code page.</summary>
        private static string Col(string text, int bytes)
        {
            return text + new string(' ', bytes - Encoding.Default.GetByteCount(text));
        }

        /// <summary>A file of the POS's exports in the import folder: CRLF lines in the ANSI code page.</summary>
        private string Export(string name, params string[] lines)
        {
            var path = Path.Combine(_pair.Exchange, "import", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", Encoding.Default);
            return path;
        }

        /// <summary>Runs the import wizard into the menu book with its controls as fill sets them; returns its history.</summary>
        private string Wizard(string menuBookId, Action<Func<string, object>> fill)
        {
            // 008's client in this process: the endpoint its config gives, at the service of this run.
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            if (client.Endpoints.Cast<ChannelEndpointElement>().All(e => e.Contract != "WXWebService.IiMenuService"))
                client.Endpoints.Add(new ChannelEndpointElement { Address = new Uri(_pair.Url + "/soap"), Contract = "WXWebService.IiMenuService", Binding = "basicHttpBinding" });
            global::VELTELIX.Utility.Common.ExchangeFolder = Path.Combine(_pair.Exchange, "import");
            // No synchronization context on the wizard's thread, as 008's Program.Main has it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            using (var wizard = new frmXdInitData())
            {
                Func<string, object> control = name => typeof(frmXdInitData).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
                wizard.Show();
                ((ComboBox)control("cmbMenuBook")).SelectedValue = menuBookId;
                fill(control);
                typeof(frmXdInitData).GetMethod("Finish", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, null);
                return ((TextBox)control("txtHistory")).Text;
            }
        }

        [Fact]
        public void TheImportWizard_BringsThePosExportsIntoTheService()
        {
            var m = PosImport.Run(_service, "w1");
            var styles = Export("大类.TXT", "W8 凉菜");
            var cuisines = Export("小类.TXT", "C8 W8 冷盘", "C9W8凉拌");
            var dishes = Export("菜品.TXT", Col("W8001", 5) + "C8" + Col("拍黄瓜", 20) + Col("12.5", 9) + Col("份", 4) + Col("", 4) + "0" + Col("", 45));
            var prices = Export("价格.TXT", "W8001" + "02" + Col("例", 4) + Col("18", 9));
            Export("包房名称表.TXT", "W8T1" + "八号桌");
            Export("退菜理由表.TXT", "W8" + "上错了");
            Export("客户要求表.TXT", "908" + "少放盐");
            Export("推荐菜品表.TXT", Col("W8001", 5) + Col("拍黄瓜", 30));
            var evaluations = Export("评价项目.TXT", Col("W8P", 4) + " " + Col("菜品口味", 20));
            var levels = Export("评价等级.TXT", Col("W8L1", 6) + Col("很满意", 20) + "  " + Col("W8P", 4));

            var history = Wizard(m.MenuBookId, control =>
            {
                ((TextBox)control("tbCookStyle")).Text = styles;
                ((TextBox)control("tbCuinisess")).Text = cuisines;
                ((TextBox)control("tbProduct")).Text = dishes;
                ((TextBox)control("tbProductPrice")).Text = prices;
                ((CheckBox)control("cbATable")).Checked = true;
                ((CheckBox)control("cbCancelReason")).Checked = true;
                ((CheckBox)control("cbGuestRequest")).Checked = true;
                ((CheckBox)control("cbRecommand")).Checked = true;
                ((TextBox)control("textBox1")).Text = evaluations;
                ((TextBox)control("textBox2")).Text = levels;
            });

            var style = _service.ListCookStyles(m.MenuBookId, "zh-cn").Single(c => c.Name == "凉菜");
            var cuisineList = _service.ListCuisinesByCookStyle(style.CookStyleId, "zh-cn");
            Assert.True(cuisineList != null, "cuisines " + history);
            var cuisine = cuisineList.Single(c => c.Name == "冷盘");
            // A fixed-form line: its name ends before the line's end.
            Assert.Contains(cuisineList, c => c.Name == "凉拌");
            var dishList = _service.ListDishesByCuisines(cuisine.CuisinesId, "zh-cn", m.Udid);
            Assert.True(dishList != null, "dishes " + history);
            var dish = dishList.Single(d => d.DishNo == "W8001");
            Assert.Equal(12.5m, dish.Price);
            Assert.Equal("份", dish.Unit.Trim());
            Assert.Contains(_service.ListAllTables(m.AreaId), t => t.Code == "W8T1" && t.Name == "八号桌");
            var connect = ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
            // A code of 900 and above is a request of type 2.
            Assert.Contains(new telveDor.dbDataContext(connect).GuestRequest, r => r.Code == "908" && r.Name == "少放盐" && r.Type == 2);
            Assert.Contains(new telveDor.dbDataContext(connect).CancelReason, r => r.Code == "W8" && r.Title == "上错了");
            Assert.Contains(_service.ListRecommendDishes(m.MenuBookId, m.Udid), d => d.DishNo == "W8001");
            // Evaluations keep their fixed-width fields as the file has them.
            var evaluation = _service.ListEvaluation().Evaluations.Single(e => e.Code.Trim() == "W8P");
            Assert.Equal("菜品口味", evaluation.Name.Trim());
            Assert.Contains(evaluation.Levels, l => l.LevelCode.Trim() == "W8L1" && l.Name.Trim() == "很满意");

            // A ratings file that cannot be opened leaves the ratings as they were.
            Wizard(m.MenuBookId, control =>
            {
                ((TextBox)control("textBox1")).Text = evaluations;
                ((TextBox)control("textBox2")).Text = levels + ".missing";
            });
            Assert.Contains(_service.ListEvaluation().Evaluations, e => e.Code.Trim() == "W8P");
        }

        [Fact]
        public void TheImportWizard_WithoutSubcategories_PutsTheDishesUnderTheirCookStyle()
        {
            var m = PosImport.Run(_service, "w2");
            // Cook styles in the fixed layout: the code's 2 characters, then the name to the line's end.
            var styles = Export("大类.TXT", "W9凉菜");
            var dishes = Export("菜品.TXT", Col("W9001", 5) + "W9" + Col("拍黄瓜", 20) + Col("12.5", 9) + Col("份", 4) + Col("", 4) + "0",
                                          Col("W9002", 5) + "W9" + Col("皮蛋豆腐", 20) + Col("16", 9) + Col("份", 4) + Col("", 4) + "0");

            var history = Wizard(m.MenuBookId, control =>
            {
                ((RadioButton)control("rdbNoCuisiness")).Checked = true;
                ((TextBox)control("tbCookStyle")).Text = styles;
                ((TextBox)control("tbProduct")).Text = dishes;
            });

            var style = _service.ListCookStyles(m.MenuBookId, "zh-cn").SingleOrDefault(c => c.Name == "凉菜");
            Assert.True(style != null, history);
            var cuisines = _service.ListCuisinesByCookStyle(style.CookStyleId, "zh-cn");
            Assert.True(cuisines != null, history);
            // The cook style's own category, named as the cook style (without the line's end).
            Assert.Equal("凉菜", Assert.Single(cuisines).Name);
            var listed = _service.ListDishesByCuisines(cuisines[0].CuisinesId, "zh-cn", m.Udid);
            Assert.Equal(new[] { "W9001", "W9002" }, listed.Select(d => d.DishNo).OrderBy(n => n));
        }

        /// <summary>The pair with 008's dish refresh from a POS database, or with the POS stand-in's staff.</summary>
        private class Pair : BridgePair
        {
            public Pair(string posDatabase, string posArgs) : base("1", posDatabase, posArgs)
            {
            }
        }

        [Fact]
        public void TheDishRefresh_GivesTheTabletsThePosPrice_AndTakesOffWhatCannotBeOrdered()
        {
            var m = PosImport.Run(_service, "r1");
            // The dishes of the POS database stand-in, at other prices here.
            PosImport.Ok(_service.WxProductAdd(m.MenuBookId, m.CookStyle, m.Cuisines, "1001", "宫保鸡丁", "28", "份", "0", "", "3"));
            PosImport.Ok(_service.WxProductAdd(m.MenuBookId, m.CookStyle, m.Cuisines, "1002", "鱼香肉丝", "22", "份", "0", "", "4"));
            Func<Dish[]> listed = () => _service.ListDishes("zh-cn", m.Udid).Where(d => d.DishNo == "1001" || d.DishNo == "1002").ToArray();
            Assert.Equal(2, listed().Length);

            using (var pos = TestSqlServer.Start("SampleTest=stubs/PosDatabases/SampleTest.sql"))
            using (var pair = new Pair(pos.ConnectionString("SampleTest"), ""))
            {
                for (var i = 0; i < 60 && listed().Length != 1; i++) Thread.Sleep(500);
                var dish = Assert.Single(listed());
                Assert.Equal("1001", dish.DishNo);
                Assert.Equal(32m, dish.Price);
                Assert.Equal(0, _service.ListProductsPriceAndStatus(m.Udid).Products.Single(p => p.Code == "1002").Status);
            }
        }

        [Fact]
        public void TheSimulator_LogsIn_OpensATable_AndOrders_ButNotAfterARefusedLogin()
        {
            // The simulator's staff member is 001 with the password 001 (its defaults).
            using (var pair = new Pair(null, "--staff 001:001"))
            {
                Assert.True(pair.Click("登录", "R1: DL   001 / 1 "), pair.Output);
                Assert.True(pair.Click("开台", "R1: KT   001 / 开台成功"), pair.Output);
                Assert.True(pair.Click("点菜", "R1: DC   101 / 点菜成功"), pair.Output);
            }
            using (var pair = new Pair(null, "--staff 001:123"))
            {
                Assert.True(pair.Click("登录", "R1: DL   001 / 0 "), pair.Output);
                Assert.False(pair.Click("开台", "T1: KT", 3), pair.Output);
            }
        }
    }
}
