/*
 * Declares an empty download type for 退单原因 and a 下钟 command whose text form carries only the 技师编号
 * from its binary parameters.
 */
using System;
using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_1_0_1
{
    /// <summary>
    /// 7.1.0.1 退单原因下载
    /// </summary>
    public class Download退单原因
    {
        
    }
    /// <summary>
    /// 7.1.0.1 下钟
    /// </summary>
    public class Command下钟 : CommandReHint<Bits技师,Text技师>
    {
        protected override Text技师 Convert(Bits技师 parameters)
        {
            return new Text技师 { 技师编号 = parameters.技师编号 };
        }
    }
}
