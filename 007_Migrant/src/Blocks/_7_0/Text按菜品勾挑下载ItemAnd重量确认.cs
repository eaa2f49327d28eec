/*
 * Defines the text row for a per-dish download item and the shapes for downloading and uploading
 * weight confirmations. The download command converts each text detail row into a bits item and
 * rejects quantities that are too large. It then wraps the converted items in a result that
 * carries the total count and the query base taken from the request. The upload types describe a
 * table number followed by a dynamic array of dish entries.
 */
using System;

using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_0
{
    public class Text按菜品勾挑下载Item
    {
        [Length(10)]
        public Code 流水号 { get; set; } = null;

        [Length(14)]
        public string 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; } = decimal.Zero;
    }

    public class Command重量确认下载 : CommandTable下载<Text重量确认下载Item, BitsResult重量确认下载, BitsResult重量确认下载Item>
    {
        public Command重量确认下载()
            : base(27) { }

        protected override BitsResult重量确认下载 Convert(BitsTableQueryWithShort parameters, int count, BitsResult重量确认下载Item[] items)
        {
            return new BitsResult重量确认下载()
            {
                总条数 = count,
                查询基数 = parameters.查询基数,
                Items = items
            };
        }

        /// <summary>
        /// Inclusive ceiling for both quantity checks: 999.99 passes, while 1000 raises
        /// ParseTextException and stops the conversion.
        /// </summary>
        private static readonly decimal _jiage999_99 = new decimal(999.99);
        protected override BitsResult重量确认下载Item Convert(Text重量确认下载Item 明细)
        {
            if (明细.数量 > _jiage999_99) throw new ParseTextException("菜品的数量不能大于999.99!");
            if (明细.辅助数量 > _jiage999_99) throw new ParseTextException("菜品的辅助数量不能大于999.99!");

            // 备注3 keeps both forms in one Or value: when 标记 is set it holds the code from GetCode,
            // otherwise the text from GetText.
            return new BitsResult重量确认下载Item()
            {
                菜品流水号 = 明细.菜品流水号,
                菜品号 = 明细.菜品号,
                数量 = 明细.数量,
                辅助数量 = 明细.辅助数量,
                备注1 = 明细.备注1,
                备注2 = 明细.备注2,
                备注3 = 明细.标记 ? new Or<Code, string>(明细.备注3.GetCode()) : new Or<Code, string>(明细.备注3.GetText()),
                起菜标记 = 明细.起菜标记,
                赠送标记 = 明细.赠送标记
            };
        }

    }


    public class Bits重量确认上传Item
    {
        [BCDCode(5)]
        public Code 菜品流水号 { get; set; } = null;

        [GB2312WithLatinAndDigital(8)]
        public MixedCode 菜品号 { get; set; } = null;

        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; } = decimal.Zero;

        [DecimalAttribute(3, 1, 2)]
        public decimal 辅助数量 { get; set; } = decimal.Zero;
    }

    public class Bits重量确认上传
    {
        [BCDCode(4)]
        public Code 台号 { get; set; } = null;

        [DynamicArray(typeof(Bits重量确认上传Item), 27)]
        public Bits重量确认上传Item[] Items { get; set; } = null;
    }
}
