/*
 * Tests stores, employees, devices and device sign-in against the data-layer database. Departments
 * hang under the single root department; employees and devices are added to it and then signed in,
 * both through the business classes and through procedures on dbDataContext. Password strings are
 * stored and compared exactly as passed, and nothing here hashes them.
 */
using System;
using System.Linq;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Stores/departments, devices and staff sign-in through 004's business classes.</summary>
    [Collection("DataLayer")]
    public class StoreAndStaffTests
    {
        readonly string conn;
        public StoreAndStaffTests(DataLayerDatabase db) { conn = db.ConnectString; }

        /// <summary>
        /// Looked up on each call; Single fails unless exactly one department is listed.
        /// </summary>
        Guid Root()
        {
            return new Department(conn).List(null, "zh-cn").Single().DepartmentID;
        }

        [Fact]
        public void DepartmentsAreAddedUnderTheRootAndListedWithTheirPath()
        {
            var dept = new Department(conn);
            Guid root = Root();
            Guid? a = null, b = null;
            Assert.True(dept.Add(ref a, root, "东店", 1, 1, "", "021-1", "east", "zh-cn", "E01"), Why.Error(dept));
            Assert.True(dept.Add(ref b, root, "西店", 1, 2, "", "021-2", "west", "zh-cn", "W01"), Why.Error(dept));
            // Updating in en-us stores values for that language; the English load below shows the
            // new phone.
            Assert.True(dept.Update(a.Value, "东店", 1, null, "021-9", "east", "en-us", "E01"), Why.Error(dept));

            var children = dept.ListChildren(root, "zh-cn");
            Assert.Contains(children, x => x.DepartmentID == a && x.Name == "东店");
            Assert.Contains(children, x => x.DepartmentID == b && x.Tel == "021-2");
            var view = new viewDepartment();
            Assert.True(dept.Load(b.Value, "zh-cn", ref view));
            var rootView = new viewDepartment();
            Assert.True(dept.Load(root, "zh-cn", ref rootView));
            // A child's GlobalPath is its parent's path followed by a dot and more.
            Assert.StartsWith(rootView.GlobalPath + ".", view.GlobalPath);
            var english = new viewDepartment();
            Assert.True(dept.Load(a.Value, "en-us", ref english));
            Assert.Equal("021-9", english.Tel);

            // Deleting the root throws rather than returning false.
            Assert.Throws<Exception>(() => dept.Delete(root));
            Assert.True(dept.Delete(b.Value));
            Assert.DoesNotContain(dept.ListChildren(root, "zh-cn"), x => x.DepartmentID == b);
        }

        [Fact]
        public void EmployeesSignInWithTheirPasswordHashOnly()
        {
            var admin = new Employee(conn);
            // The admin account signs in with a seeded string; the role id read next must not be
            // empty.
            Assert.True(admin.Login("admin", "21232f297a57a5a743894a0e4a801fc3"), Why.Error(admin));
            Assert.NotEqual(Guid.Empty, admin.GetRoleId(admin.EmployeeId));

            Guid root = Root();
            var emp = new Employee(conn);
            Guid? id1 = null, id2 = null;
            Assert.True(emp.Add(ref id1, "9001", "男", "waiter", "hash1", "张三", "1234", root), Why.Error(emp));
            Assert.True(emp.Add(ref id2, "9002", "女", "waiter", "hash2", "李四", "5678", root), Why.Error(emp));
            // Reusing work number 9001 makes Add return false.
            Assert.False(emp.Add(ref id2, "9001", "男", "waiter", "hash3", "重复", "0000", root));

            int? count = 0;
            // The search text 900 matches both work numbers, sorted by work number ascending, 10
            // per page, page 1.
            var found = emp.Query("900", "workno", "asc", 10, 1, ref count, root);
            Assert.Equal(new[] { "9001", "9002" }, found.Select(x => x.WorkNo).ToArray());
            Assert.True(new Employee(conn).Login("9002", "hash2"));
            var wrong = new Employee(conn);
            // A wrong password returns false and leaves an error to read.
            Assert.False(wrong.Login("9002", "hash1"));
            Assert.NotNull(Why.Error(wrong));
        }

        [Fact]
        public void ADeviceSignsInAWaiterAndKnowsItsStore()
        {
            Guid root = Root();
            var device = new Device(conn);
            Guid? pad = null, pod = null;
            Assert.True(device.Add(ref pad, "iPad", "P01", "SN1", "1.0", "udid-pad-1", 1, "pad one", "00:11", "127.0.0.1", root, "P01", "0001"), Why.Error(device));
            Assert.True(device.Add(ref pod, "iPod", "P02", "SN2", "1.0", "udid-pod-2", 2, "pod two", "00:12", "127.0.0.1", root, "P02", "0001"), Why.Error(device));
            Assert.True(new Device(conn).Load("udid-pod-2"));
            // Device number P01 resolves to the store the device was added under.
            Assert.Equal(root, new Department(conn).GetDepartmentByDeviceNo("P01"));

            var emp = new Employee(conn);
            Guid? id = null;
            Assert.True(emp.Add(ref id, "9101", "男", "waiter", "pw9101", "王五", "1111", root));
            Guid? iPad = null;
            var waiter = new Employee(conn);
            // Signing in with a device udid returns that device's id through ref; a wrong password
            // fails even with the right device.
            Assert.True(waiter.Login("9101", "pw9101", "udid-pad-1", ref iPad), Why.Error(waiter));
            Assert.Equal(pad, iPad);
            Assert.Equal(id.Value, waiter.EmployeeId);
            Assert.False(new Employee(conn).Login("9101", "bad", "udid-pad-1", ref iPad));
        }

        [Fact]
        public void ARegisteredStoreGetsItsAdministratorWithTheRole()
        {
            var admin = new Employee(conn);
            Assert.True(admin.Login("admin", "21232f297a57a5a743894a0e4a801fc3"));
            Guid role = admin.GetRoleId(admin.EmployeeId);
            var dept = new Department(conn);
            Guid store = Guid.NewGuid();
            // Register creates the store under the root and an account with the next two strings
            // as login and password and the given role; registering the same login again fails.
            Assert.True(dept.Register(store, "加盟店", "shop01", "hash-shop01", role), Why.Error(dept));
            Assert.False(dept.Register(Guid.NewGuid(), "重复账号", "shop01", "x", role));

            var owner = new Employee(conn);
            Assert.True(owner.Login("shop01", "hash-shop01"), Why.Error(owner));
            Assert.Equal(store, owner.DepartmentID);
            Assert.Equal(role, owner.GetRoleId(owner.EmployeeId));
            var view = new viewDepartment();
            Assert.True(dept.Load(store, "en-us", ref view));
            // The en-us view still shows the name given at Register.
            Assert.Equal("加盟店", view.Name);
            Assert.Equal(Root(), view.ParentID);
        }

        [Fact]
        public void ASignedInPadIsPlacedAtATableUntilReset()
        {
            Guid root = Root();
            Guid? pad = null, emp = null, area = null, table = null;
            Assert.True(new Device(conn).Add(ref pad, "iPad", "P31", "", "", "udid-pad-31", 1, "", "", "", root, "P31", ""));
            Assert.True(new Employee(conn).Add(ref emp, "9301", "", "", "pw9301", "赵六", "", root));
            Assert.True(new Area(conn).Add(ref area, "大厅", "H31", root));
            Assert.True(new TableBox(conn).Add(ref table, "31桌", "T31", 1, 1, 4, root, area.Value));

            var db = new dbDataContext(conn);
            Guid? signedIn = null;
            // A wrong password gives a nonzero result; the right one returns 0 and fills in the
            // signed-in employee's id.
            Assert.NotEqual(0, db.DeviceOnlineRefresh(ref signedIn, "udid-pad-31", "127.0.0.1", "9301", "wrong"));
            Assert.Equal(0, db.DeviceOnlineRefresh(ref signedIn, "udid-pad-31", "127.0.0.1", "9301", "pw9301"));
            Assert.Equal(emp, signedIn);
            // Opening the table binds the pad's udid to it, which GetTableIdByUdid then reads
            // back.
            Assert.Equal(0, db.InterfaceTableOpen("udid-pod", table.Value, "udid-pad-31"));

            var online = new DeviceOnline(conn);
            Guid? at = null;
            Assert.True(online.GetTableIdByUdid("udid-pad-31", ref at));
            Assert.Equal(table, at);
            Assert.Equal(emp, online.List(pad).Single().EmployeeId);
            // Reset clears the table: the lookup still succeeds but returns null.
            Assert.True(online.Reset("udid-pad-31"));
            Assert.True(online.GetTableIdByUdid("udid-pad-31", ref at));
            Assert.Null(at);
        }
    }
}
