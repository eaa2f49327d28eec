
/*
 * Downloads cooking-method rows and maps each text row to Bits做法, copying number, name, surcharge
 * amount and mnemonic code one field at a time.
 */
using Migrant.Blocks._3_0;

namespace Migrant.Blocks._3_4_0_2
{
    /// <summary>
    /// 做法下载
    /// </summary>
    public class Download做法 : DownloadItemOne2One
        <
        Bits做法,
        Text做法
        >
    {

        protected override Bits做法 Convert(Text做法 source)
        {
            return new Bits做法
            {
                编号 = source.编号,
                名称 = source.名称,
                加价金额 = source.加价金额,
                助记码 = source.助记码,
            };
        }
    }
}
