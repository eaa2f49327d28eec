/*
 * Calls OrderDish.AddOrderDish from iMenuOemLib against catalogs loaded from the Oem and RalneBex
 * scripts. It checks the result through the returned flag, the ref error code and message, and the
 * bill procedure read through dbDataContext. xUnit builds a new instance for each test and
 * disposes it afterwards, so each test gets its own server and data.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using iMenuOemLib;
using Xunit;

namespace BackEnd.Tests.OemLib
{
    /// <summary>002's jobs against the POS database stand-ins, served by the SQL Server stand-in.</summary>
    public class OemPosTests : IDisposable
    {
        /// <summary>
        /// The field initializer starts the server and loads both scripts before each test.
        /// </summary>
        readonly TestSqlServer sql = TestSqlServer.Start("Oem=stubs/PosDatabases/Oem.sql", "RalneBex=stubs/PosDatabases/RalneBex.sql");
        public void Dispose() { sql.Dispose(); }

        [Fact]
        public void AddOrderDish_opens_the_table_and_the_bill_lists_the_dish()
        {
            // The ref values start at -1 and null, so the asserts show that AddOrderDish overwrote
            // them.
            int errorCode = -1; string errorMessage = null;
            var ok = new OrderDish(sql.ConnectionString("Oem")).AddOrderDish("A01", 3, "", "1002", 1.5m, "少辣", "D01", "001", false, ref errorCode, ref errorMessage);
            Assert.True(ok, errorMessage);
            Assert.Equal(0, errorCode);

            using (var db = new dbDataContext(sql.ConnectionString("Oem")))
            {
                var bill = db.p_yl_ipad_bill_print("A01").ToList();
                // The bill for A01 holds exactly one row, the ordered dish.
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
            // The procedure's code and message come back unchanged through the ref parameters.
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
            // The message carries the exception type name and the server's text naming the missing
            // procedure.
            Assert.Contains("SqlException", errorMessage);
            Assert.Contains("p_yl_ipad_dc", errorMessage);
        }
    }
}
