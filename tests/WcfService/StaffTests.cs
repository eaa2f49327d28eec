using System;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J1 health check and J3 staff login and credentials, through IiMenuService.</summary>
    [Collection("WcfService")]
    public class StaffTests
    {
        readonly ServiceHost host;
        readonly IiMenuService service = new iMenuService();
        public StaffTests(ServiceHost host) { this.host = host; }

        [Fact]
        public void AreYouReady_answers_ready()
        {
            Assert.Equal("ready", service.AreYouReady());
        }

        [Fact]
        public void LoginV2_signs_staff_in_and_refuses_a_wrong_password()
        {
            var ok = service.SimpleLoginV2("udid-staff", "admin", "21232f297a57a5a743894a0e4a801fc3");
            Assert.True(ok.Result, ok.Message);
            Guid employeeId = new Guid(ok.Message);
            var wrong = service.SimpleLoginV2("udid-staff", "admin", "admin");
            Assert.False(wrong.Result);
            Assert.Equal("该员工在CMS中不存在", wrong.Message);
        }
    }
}
