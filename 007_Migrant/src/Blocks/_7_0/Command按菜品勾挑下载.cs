/*
 * Paged download of ordered dishes for one table, 45 rows per page. Each text row keeps only
 * serial number, dish number and quantity. Quantities above 999.99 stop the conversion with a
 * parse error.
 */
using System;



using Migrant.Blocks.Base;
using Migrant.Blocks._3_0;


namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 按菜品勾挑下载
    /// </summary>
    public class Command按菜品勾挑下载 : CommandTable下载<Text按菜品勾挑下载Item, BitsResult按菜品勾挑下载, BitsResult按菜品勾挑下载Item>
    {
        /// <summary>
        /// 45 is the page size used by QueryReData.ReturnResult.
        /// </summary>
        public Command按菜品勾挑下载() : base(45) { }

        protected override BitsResult按菜品勾挑下载 Convert(BitsTableQueryWithShort parameters, int count, BitsResult按菜品勾挑下载Item[] items)
        {
            return new BitsResult按菜品勾挑下载
            {
                总条数 = count,
                查询基数 = parameters.查询基数,
                Items = items,
            };
        }

        protected override BitsResult按菜品勾挑下载Item Convert(Text按菜品勾挑下载Item 明细)
        {
            // Any one row over the limit makes the whole query fail, because conversion happens
            // while the cache is filled.
            if (明细.数量 > _jiage999_99) throw new ParseTextException("菜品的数量不能大于999.99!");
            return new BitsResult按菜品勾挑下载Item
            {
                流水号 = 明细.流水号,
                菜品号 = 明细.菜品号,
                数量 = 明细.数量,
            };
        }

        private static readonly decimal _jiage999_99 = 999.99m;
    }
}
