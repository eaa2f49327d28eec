/*
 * Maps each downloaded Text迷你吧商品 record one-to-one onto a Bits迷你吧商品, copying 编号, 名称, 单价, 单位 and
 * 助记码 field by field.
 */
namespace Migrant.Blocks._5_0_0_5
{
    public class Download迷你吧商品 : DownloadItemOne2One<Bits迷你吧商品, Text迷你吧商品>
    {
        protected override Bits迷你吧商品 Convert(Text迷你吧商品 source)
        {
            return new Bits迷你吧商品
                {
                    编号 = source.编号,
                    名称 = source.名称,
                    单价 = source.单价,
                    单位 = source.单位,
                    助记码 = source.助记码,
                };
        }
    }
}
