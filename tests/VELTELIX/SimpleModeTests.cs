using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using BackEnd.Tests.WcfService;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.VELTELIX
{
    /// <summary>
    /// 008's simple mode end to end: an order the tablet sent through the service waits as unsent
    /// until 008 logs in at the POS program's stand-in, sends the order's dishes and marks it sent.
    /// </summary>
    [Collection("WcfService")]
    public class SimpleModeTests : IClassFixture<SimpleModePair>
    {
        private readonly IiMenuService _service = new iMenuService();
        private readonly SimpleModePair _pair;

        public SimpleModeTests(ServiceHost host, SimpleModePair pair)
        {
            _pair = pair;
        }

        [Fact]
        public void AnUnsentOrder_IsSentAfterALogin_AndLeavesTheUnsentList()
        {
            var m = PosImport.Run(_service, "s1");
            ServiceHost.Set("NoOEM", "1");
            try
            {
                var sent = _service.SimpleOrderAddOnceV2(m.NewDetail(m.Table2Id, m.NewDish("", m.Dish1Id, m.Dish1, 3, 28.5m)));
                Assert.True(sent.Result, sent.Message);
            }
            finally
            {
                ServiceHost.Set("NoOEM", "0");
            }

            _pair.WaitFor("T1: DC   001 / " + m.Table2, 180);
            for (var i = 0; i < 300 && _service.ListUnsendOrders().Orders.Any(o => o.TableNo == m.Table2); i++) Thread.Sleep(100);
            Assert.DoesNotContain(_service.ListUnsendOrders().Orders, o => o.TableNo == m.Table2);
            Assert.True(Regex.IsMatch(_pair.Output, "T1: DL   001 / 0000000001 admi .*\n.*R1: DL   001 / 1 登录成功"), _pair.Output);
            Assert.True(Regex.IsMatch(_pair.Output, "T1: DC   001 / " + m.Table2 + " .*/ " + m.Table2 + " +" + m.Dish1 + " +3(\\.0)? "), _pair.Output);
        }
    }
}
