/*
 * Maps each Text信息_1_10 record onto a Bits信息_1_10 by copying its 编号 and 名称; Parse in
 * DownloadItemOne2One applies it row by row.
 */
using System;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 菜品信息明细
    /// </summary>
    public class Download信息_1_10 : DownloadItemOne2One<Bits信息_1_10,Text信息_1_10>
    {
        protected override Bits信息_1_10 Convert(Text信息_1_10 source)
        {
            return new Bits信息_1_10()
            {
               编号  = source.编号,
               名称  = source.名称
            };
        }
    }
}
