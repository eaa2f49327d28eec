/*
 * Converts a Text菜品 into a Bits菜品. Convert first rejects a 单价 above 999999.99. It then packs the
 * non-empty 做法编号1 to 做法编号15 texts into a fixed 15-slot Bits2Bytes编号 array through AddCode, which
 * threads a running count through each call. That count becomes 做法数量, and 辅助单位 is copied into
 * 重量单位.
 */
using Migrant.Blocks.Base;
using Migrant.Blocks;
using Migrant.Blocks._7_0;


namespace Migrant.Blocks._7_0
{
    public class Download菜品 : DownloadItemOne2One<Bits菜品, Text菜品>
    {
        private static readonly decimal _jiage999999_99 = new decimal(999999.99);

        protected override Bits菜品 Convert(Text菜品 source)
        {
            // A price equal to 999999.99 still passes; only a larger one throws.
            if (source.单价 > _jiage999999_99)
            {
                throw new ParseTextException("菜品的价格不能大于999999.99!");
            }
            // Fifteen slots match the fifteen AddCode calls, so count cannot run past the array;
            // slots left over at the end stay null.
            Bits2Bytes编号[] codes = new Bits2Bytes编号[15];
            var count = 0;
            count = AddCode(source.做法编号1.Text, count, codes);
            count = AddCode(source.做法编号2.Text, count, codes);
            count = AddCode(source.做法编号3.Text, count, codes);
            count = AddCode(source.做法编号4.Text, count, codes);
            count = AddCode(source.做法编号5.Text, count, codes);
            count = AddCode(source.做法编号6.Text, count, codes);
            count = AddCode(source.做法编号7.Text, count, codes);
            count = AddCode(source.做法编号8.Text, count, codes);
            count = AddCode(source.做法编号9.Text, count, codes);
            count = AddCode(source.做法编号10.Text, count, codes);
            count = AddCode(source.做法编号11.Text, count, codes);
            count = AddCode(source.做法编号12.Text, count, codes);
            count = AddCode(source.做法编号13.Text, count, codes);
            count = AddCode(source.做法编号14.Text, count, codes);
            count = AddCode(source.做法编号15.Text, count, codes);
            return new Bits菜品
            {
                编号 = source.编号,
                类别编号 = source.类别编号,
                名称 = source.名称,
                单价 = source.单价,
                单位 = source.单位,
                重量单位 = source.辅助单位,
                菜品标记 = source.Get菜品标记(),
                做法数量 = (byte)count,
                做法 = codes,
                助记码 = source.助记码
            };
        }

        private static int AddCode(string text, int count, Bits2Bytes编号[] codes)
        {
            // Null or empty text leaves count unchanged, so later codes shift down. If 做法编号1 is
            // empty and 做法编号2 holds text, that code lands in codes[0] and count becomes 1.
            if (string.IsNullOrEmpty(text)) return count;
            codes[count] = new Bits2Bytes编号 { 编号 = new Code(text) };
            return ++count;
        }
    }
}
