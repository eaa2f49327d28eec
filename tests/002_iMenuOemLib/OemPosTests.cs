using System;
using System.Data.SqlClient;
using System.Linq;
using iMenuOemLib;
using iMenuOemLib.RalneBex;
using Xunit;

namespace BackEnd.Tests.OemLib
{
    /// <summary>002's jobs against the POS database stand-ins, served by the SQL Server stand-in.</summary>
    public class OemPosTests : IDisposable
    {
        readonly TestSqlServer sql = TestSqlServer.Start("Oem=stubs/PosDatabases/Oem.sql", "RalneBex=stubs/PosDatabases/RalneBex.sql");
        public void Dispose() { sql.Dispose(); }

        [Fact]
        public void AddOrderDish_opens_the_table_and_the_bill_lists_the_dish()
        {
            int errorCode = -1; string errorMessage = null;
            var ok = new OrderDish(sql.ConnectionString("Oem")).AddOrderDish("A01", 3, "", "1002", 1.5m, "少辣", "D01", "001", false, ref errorCode, ref errorMessage);
            Assert.True(ok, errorMessage);
            Assert.Equal(0, errorCode);

            using (var db = new dbDataContext(sql.ConnectionString("Oem")))
            {
                var bill = db.p_yl_ipad_bill_print("A01").ToList();
                var row = Assert.Single(bill);
                Assert.Equal("1002", row.code);
                Assert.Equal(1.5m, row.number);
                Assert.Equal(132m, row.amount);
                Assert.Equal(3, row.gsts);
                Assert.Equal("001", row.empid);
                Assert.Equal("A01", row.deptpl);
                Assert.Equal(132m, row.charge);
            }
        }

        [Fact]
        public void AddOrderDish_reports_the_procedures_refusal()
        {
            int errorCode = -1; string errorMessage = null;
            // forbidOpenTable: a free table may not be opened by ordering.
            var ok = new OrderDish(sql.ConnectionString("Oem")).AddOrderDish("A02", 2, "", "1001", 1m, "", "D01", "001", true, ref errorCode, ref errorMessage);
            Assert.False(ok);
            Assert.Equal(5, errorCode);
            Assert.Equal("台位未开台", errorMessage);
            using (var db = new dbDataContext(sql.ConnectionString("Oem")))
                Assert.Empty(db.p_yl_ipad_bill_print("A02").ToList());
        }

        [Fact]
        public void AddOrderDish_turns_a_server_error_into_false()
        {
            int errorCode = -1; string errorMessage = null;
            // The catalog has no procedure p_yl_ipad_dc: the SqlException is caught and reported.
            var ok = new OrderDish(sql.ConnectionString("RalneBex")).AddOrderDish("A01", 2, "", "1001", 1m, "", "D01", "001", false, ref errorCode, ref errorMessage);
            Assert.False(ok);
            Assert.Contains("SqlException", errorMessage);
            Assert.Contains("p_yl_ipad_dc", errorMessage);
        }

        [Fact]
        public void Login_answers_ret_and_message()
        {
            using (var db = new dbDataContext(sql.ConnectionString("Oem")))
            {
                var good = db.p_yl_ipad_login("001", "1234", "D01").SingleOrDefault();
                Assert.Equal(0, good.ret);
                var bad = db.p_yl_ipad_login("001", "0000", "D01").SingleOrDefault();
                Assert.Equal(2, bad.ret);
                Assert.Equal("密码错误", bad.message);
            }
        }

        [Fact]
        public void RalneBex_opens_a_table_once_and_takes_dishes_for_its_bill()
        {
            using (var db = new DBRalneBexDataContext(sql.ConnectionString("RalneBex")))
            {
                Assert.Equal("开台成功", db.DLL_POS_CREA("A01", "P000001", "4", "001", "").SingleOrDefault().Column1);
                Assert.Equal("重复开台", db.DLL_POS_CREA("A01", "P000002", "4", "001", "").SingleOrDefault().Column1);
                Assert.Equal("送菜成功", db.DLL_POS_INPU("A01", "P000001", "001", "1001", "宫保鸡丁", "份", 2, 76, 76).SingleOrDefault().Column1);
                Assert.StartsWith("送菜失败", db.DLL_POS_INPU("A09", "P000001", "001", "1001", "宫保鸡丁", "份", 2, 38, 38).SingleOrDefault().Column1);
            }
            using (var db = new dbDataContext(sql.ConnectionString("RalneBex")))
            {
                // The count that 006 turns into the day's sale number.
                Assert.Equal(1, db.pos_detail.Where(x => ((DateTime)x.POPDATE).Date.Equals(DateTime.Today.Date)).Count());
                var bill = db.pos_detail.Single(x => x.PTABLE == "a01");
                Assert.Equal("P000001", bill.POSCODE);
                Assert.Equal((short)4, bill.TRS);
                Assert.Equal(76.0, bill.out_payfor);
            }
        }
    }
}
