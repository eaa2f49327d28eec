/*
 * Builds one Bits餐台 for each Text餐台 in a 餐台 download. It copies 编号, 名称 and 卡号 across.
 */
using System;
using Migrant.Blocks.Base;
using System.Windows.Forms;

namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 04 下载餐台
    /// </summary>
    public class Download餐台 : DownloadItemOne2One<Bits餐台,Text餐台>
    {
        /// <summary>
        /// Called once per source item by DownloadItemOne2One, which pairs each input with exactly
        /// one output.
        /// </summary>
        protected override Bits餐台 Convert(Text餐台 source)
        {
            return new Bits餐台()
            {
                编号 = source.编号,
                名称 = source.名称,
                卡号= source.卡号
            };
        }
    }
}
