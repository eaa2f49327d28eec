/*
 * Calls iMenuService directly in the test process for staff sign-in and credential changes. It
 * reads its database and appSettings from the ServiceHost fixture, which every test of the
 * "WcfService" collection shares. Because ServiceHost.Set changes one static configuration, a test
 * that switches the OEM must restore it before the next test runs.
 */
using System;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J3 staff login and credentials, through IiMenuService.</summary>
    [Collection("WcfService")]
    public class StaffTests
    {
        readonly ServiceHost host;
        readonly IiMenuService service = new iMenuService();
        public StaffTests(ServiceHost host) { this.host = host; }

        [Fact]
        public void LoginV2_signs_staff_in_and_refuses_a_wrong_password()
        {
            // The password goes in exactly as the client would send it. On success, Message
            // carries the employee's id, so the Guid constructor below throws if Message holds
            // anything else.
            var ok = service.SimpleLoginV2("udid-staff", "admin", "21232f297a57a5a743894a0e4a801fc3");
            Assert.True(ok.Result, ok.Message);
            Guid employeeId = new Guid(ok.Message);
            // The same account with the plain string instead of the stored value is refused, and
            // the refusal is checked by its exact message.
            var wrong = service.SimpleLoginV2("udid-staff", "admin", "admin");
            Assert.False(wrong.Result);
            Assert.Equal("该员工在CMS中不存在", wrong.Message);
        }

        [Fact]
        public void LoginV2_asks_the_QianMai_POS_when_it_is_the_OEM()
        {
            // Set writes the fixture's mapped configuration, which
            // ConfigurationManager.AppSettings now reads. With this OEM value the login goes to
            // host.QianMai, where the fixture registered admin with the password admin, so the
            // plain password succeeds here.
            ServiceHost.Set("OEM", "solvotor");
            // The finally block puts back the OEM value that the other tests of the collection
            // expect, even when an assertion fails.
            try
            {
                var ok = service.SimpleLoginV2("udid-staff", "admin", "admin");
                Assert.True(ok.Result, ok.Message);
                var wrong = service.SimpleLoginV2("udid-staff", "admin", "nope");
                Assert.False(wrong.Result);
                Assert.Equal("工号或密码错误", wrong.Message);
                // Received records the requests the POS got, which shows the wrong password was
                // passed through as typed.
                Assert.Contains(host.QianMai.Received, r => r.Contains("<pwd>nope</pwd>"));
            }
            finally { ServiceHost.Set("OEM", "简单模式"); }
        }

        [Fact]
        public void Staff_change_their_password_and_confirm_code()
        {
            // A device with its own udid and a freshly registered department give this test an
            // account that no other test changes.
            Assert.True(service.DeviceAddEx("pad pw", "1", "iPad", "1.0", "sn-pw", "udid-pw", PosImport.Department));
            Assert.True(service.DepartmentRegister(Guid.NewGuid().ToString(), "密码店", "pwuser", "old-hash"));
            var login = service.SimpleLoginV2("udid-pw", "pwuser", "old-hash");
            Assert.True(login.Result, login.Message);
            // A wrong old password is refused and leaves the password as it was, so the next call
            // can still change it.
            Assert.False(service.EmployeeUpdatePassword(login.Message, "wrong-old", "new-hash"));
            Assert.True(service.EmployeeUpdatePassword(login.Message, "old-hash", "new-hash"));
            Assert.True(service.SimpleLoginV2("udid-pw", "pwuser", "new-hash").Result);
            Assert.False(service.SimpleLoginV2("udid-pw", "pwuser", "old-hash").Result);
            // The confirm code is accepted for the id returned by login, and refused when the id
            // cannot be read as a Guid.
            Assert.True(service.EmployeeUpdateConfirmCode(login.Message, "8866"));
            Assert.False(service.EmployeeUpdateConfirmCode("not a guid", "8866"));
        }
    }
}
