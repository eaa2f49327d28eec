/*
 * Converts each Text查房信息 to a Bits查房信息 by copying only 编号 and 名称.
 */
using Migrant.Blocks.Base;
using Migrant.Blocks._7_0;


namespace Migrant.Blocks._7_1_0_1
{
    public class Download查房信息 : DownloadItemOne2One<Bits查房信息, Text查房信息>
    {
        protected override Bits查房信息 Convert(Text查房信息 source)
        {
            return new Bits查房信息 { 编号 = source.编号, 名称 = source.名称 };
        }
    }
}
