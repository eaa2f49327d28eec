/*
 * Maps one downloaded repair-equipment text record to its bit-level counterpart, producing one
 * output per source record. It copies 編号, 类别编号, 名称, 助记码 and the twenty-five fault detail codes
 * 故障明细编码1 through 故障明细编码25 field by field, without transforming or checking them.
 */
using System;
using Migrant;

namespace Migrant.Blocks._5_0_0_5
{
    public class Download报修设备 : DownloadItemOne2One<Bits报修设备,Text报修设备>
    {
        protected override Bits报修设备 Convert(Text报修设备 source)
        {
            // A new fault code slot needs a matching property on both types and another assignment
            // here; any property left out keeps its default value in the result.
            return new Bits报修设备
            {
                编号 = source.编号,
                类别编号 = source.类别编号,
                名称 = source.名称,
                助记码 = source.助记码,
                故障明细编码1 = source.故障明细编码1,
                故障明细编码2 = source.故障明细编码2,
                故障明细编码3 = source.故障明细编码3,
                故障明细编码4 = source.故障明细编码4,
                故障明细编码5 = source.故障明细编码5,
                故障明细编码6 = source.故障明细编码6,
                故障明细编码7 = source.故障明细编码7,
                故障明细编码8 = source.故障明细编码8,
                故障明细编码9 = source.故障明细编码9,
                故障明细编码10 = source.故障明细编码10,
                故障明细编码11 = source.故障明细编码11,
                故障明细编码12 = source.故障明细编码12,
                故障明细编码13 = source.故障明细编码13,
                故障明细编码14 = source.故障明细编码14,
                故障明细编码15 = source.故障明细编码15,
                故障明细编码16 = source.故障明细编码16,
                故障明细编码17 = source.故障明细编码17,
                故障明细编码18 = source.故障明细编码18,
                故障明细编码19 = source.故障明细编码19,
                故障明细编码20 = source.故障明细编码20,
                故障明细编码21 = source.故障明细编码21,
                故障明细编码22 = source.故障明细编码22,
                故障明细编码23 = source.故障明细编码23,
                故障明细编码24 = source.故障明细编码24,
                故障明细编码25 = source.故障明细编码25
            };
        }

 
    }
}
