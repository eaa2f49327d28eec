/*
 * Converts an ordering request into one header record plus one item record per detail line. The
 * base class pulls the serial number and the item array through the two overrides and then calls
 * both Convert methods. The header checks the UID length and records the item count. Each item
 * carries dish, quantity and the Code handed in by the base class.
 */
using System;
using Migrant.Blocks.Base;
namespace Migrant.Blocks._5_0_0_5
{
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

        protected override Text点菜Header Convert(Bits点菜 parameters)
        {

            if (parameters.UID.Text.Length != 10)
                throw new RespondErrorException("出厂号长度必须为10!");
            return new Text点菜Header
                       {
                           UID = parameters.UID,
                           工号 = parameters.工号,
                           房号 = parameters.房号,
                           商品总数量 = parameters.明细项.Length
                       };
        }

        protected override Text点菜Item Convert(Bits点菜 header, Bits点菜明细 明细, Code code)
        {
            // The quantity, formatted with two decimals, must fit in six characters: 999.99
            // passes, while 1000.00 has seven characters and is rejected.
            if (明细.数量.ToString("f2").Length > 6)
                throw new RespondErrorException("套餐明细的数量不能大于999.99!");
            return new Text点菜Item
            {
                菜品号 = 明细.菜品号,
                数量 = 明细.数量,
                流水号 = code
            };
        }
    }

    /// <summary>
    /// One detail line of an order: a dish number tagged GB2312(8) and a quantity tagged as a fixed
    /// decimal with two places.
    /// </summary>
    public class Bits点菜明细
    {
        private string _菜品号;
        [GB2312(8)]
        public string 菜品号
        {
            get { return _菜品号; }
            set { _菜品号 = value; }
        }

        private decimal _数量;
        [FixedDecimal(2)]
        public decimal 数量
        {
            get { return _数量; }
            set { _数量 = value; }
        }


    }
}
