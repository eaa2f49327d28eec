/*
 * Turns a parsed 点菜 request into one Text点菜Header and one Text点菜Item per 明细 entry. The inherited
 * base class calls the three overrides: Get流水号 supplies the serial code, GetItems supplies the
 * detail rows, and the two Convert overloads map the header and each row. Amounts are checked for
 * width before a row is built.
 */
using System;
using Migrant.Blocks.Base;
using Migrant.Blocks._3_3_0_2;
using Migrant.Blocks._3_2;

namespace Migrant.Blocks._3_3_0_4
{
    /// <summary>
    /// (3)点菜
    /// </summary>
    public class Command点菜 : CommandDetailAnd流水号ReHint<Bits点菜, Bits点菜明细, Text点菜Header, Text点菜Item>
    {
        protected override Code Get流水号(Bits点菜 parameters)
        {
            return parameters.流水号;
        }
        protected override Bits点菜明细[] GetItems(Bits点菜 parameters)
        {
            return parameters.明细项;
        }
        /// <summary>
        /// Copies the header fields one to one. 备注3 feeds two outputs: the 标记 flag comes from its
        /// IsT1ElseT2, and 备注3 is wrapped in a new Hint.
        /// </summary>
        protected override Blocks._3_2.Text点菜Header Convert(Bits点菜 parameters)
        {
            return new Text点菜Header
            {
                台号 = parameters.台号,
                人员编号 = parameters.人员编号,
                备注1 = parameters.备注1,
                备注2 = parameters.备注2,
                标记 = parameters.备注3.IsT1ElseT2,
                备注3 = new Hint(parameters.备注3),
                价格 = parameters.价格,
                套餐标记 = parameters.套餐标记,
                起菜标记 = parameters.起菜标记
            };
        }

        protected override Text点菜Item Convert(Bits点菜 header, Bits点菜明细 明细, Code code)
        {
            // Bounds the value by the length of its two-decimal text, not by comparing numbers.
            // 999.99 gives "999.99", which is 6 characters and passes. 1000 gives "1000.00", 7
            // characters, and is rejected. 999.999 rounds to "1000.00" and is also rejected. A
            // minus sign counts toward the 6, so -100 gives "-100.00" and fails.
            if (明细.数量.ToString("f2").Length > 6)
                throw new RespondErrorException("套餐明细的数量不能大于999.99!");
            if (明细.辅助数量.ToString("f2").Length > 6)
                throw new RespondErrorException("套餐明细的辅助数量不能大于999.99!");
            // Each row gets the code argument as its 流水号. 标记 and 备注3 both come from the row's own
            // 备注3, the same way as in the header.
            return new Text点菜Item()
            {
                菜品号 = 明细.菜品号,
                数量 = 明细.数量,
                辅助数量 = 明细.辅助数量,
                时价价格 = 明细.时价价格,
                备注1 = 明细.备注1,
                备注2 = 明细.备注2,
                标记 = 明细.备注3.IsT1ElseT2,
                备注3 = new Hint(明细.备注3),
                套餐号=明细.套餐号,
                套餐数量=明细.套餐数量,
                明细编号=明细.明细编号,
                起菜标记 = 明细.起菜标记,
                赠送标记 = 明细.赠送标记,
                价格标记 = 明细.价格标记,
                流水号 = code,

                菜品名称=明细.菜品名称,
                单位=明细.单位
            };
        }
    }

}
