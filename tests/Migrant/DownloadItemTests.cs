using System.Linq;
using Migrant;
using Migrant.Blocks;
using Xunit;

namespace BackEnd.Tests.Migrant
{
    /// <summary>
    /// Download items read their fixed-width text table and encode it for the terminal's memory.
    /// </summary>
    public class DownloadItemTests
    {
        private static IDownloadItem GetItem(string name)
        {
            return Block.GetBlock("7.1.0.1").DownloadItems.Single(i => i.Name == name);
        }

        /// <summary>
        /// The line is fixed fields and then 15 practice columns of 4 characters each. Practices
        /// past the fifteenth are dropped and missing ones stay blank, so Dish("12.50", "", "2")
        /// gives four blanks, "   2" and 13 blank columns.
        /// </summary>
        private static string Dish(string price, params string[] practices)
        {
            var codes = string.Concat(Enumerable.Range(0, 15).Select(i => (i < practices.Length ? practices[i] : "").PadLeft(4)));
            return "    1001" + "   1" + "Fish".PadRight(20) + price.PadLeft(9) + "kg  " + "g   " + "0" + "FISH".PadRight(10) + codes;
        }

        [Fact]
        public void TablesAreCountedThenWrittenRecordByRecord()
        {
            // Ready4Write needs a Download, and one with no items is enough for measuring a single
            // item.
            var task = new Download(new IDownloadItem[0]);
            var item = GetItem("餐台");
            // Each line is a 4-wide number, a 10-byte name column and a 10-digit card number. In
            // the default encoding the four characters take 8 bytes and the two spaces fill the
            // column.
            item.Content = "   1大厅一号  0000000001\r\n   2包间      0000000002\r\n";
            var records = (global::Migrant.Blocks._7_0.Bits餐台[])item.Parse();
            item.Ready4Write(task);

            Assert.Equal("大厅一号", records[0].名称.Trim());
            Assert.Equal("2", records[1].编号.Text);
            // A 2-byte count, then two records of 2 + 10 + 5 bytes.
            Assert.Equal(2 + 2 * 17, item.DataLength);
        }

        [Fact]
        public void DishKeepsOnlyItsGivenPracticesAndRefusesAnOverlargePrice()
        {
            var item = GetItem("菜品");
            // Blank practice columns are skipped, so the codes in columns 2 and 5 land in slots 0
            // and 1, and slot 2 stays null.
            item.Content = Dish("12.50", "", "2", "", "", "5");
            var dish = ((global::Migrant.Blocks._7_0.Bits菜品[])item.Parse())[0];
            Assert.Equal(2, dish.做法数量);
            Assert.Equal("2", dish.做法[0].编号.Text);
            Assert.Equal("5", dish.做法[1].编号.Text);
            Assert.Null(dish.做法[2]);
            Assert.Equal(12.5m, dish.单价);
            item.Ready4Write(new Download(new IDownloadItem[0]));
            // A 2-byte count and one dish of 55 bytes with 15 two-byte practice slots.
            Assert.Equal(2 + 55 + 15 * 2, item.DataLength);

            // A seven-digit price is more than the price column takes, so Parse throws rather than
            // cutting it short.
            item.Content = Dish("1000000");
            Assert.Throws<ParseTextException>(() => item.Parse());
        }
    }
}
