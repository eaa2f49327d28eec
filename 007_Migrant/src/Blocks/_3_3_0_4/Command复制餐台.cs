/*
 * Builds the copy-table command, turning the source 台号 and each target table in Items into
 * TextTable records that carry only 台号.
 */
using System;
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_3_0_4
{
    /// <summary>
    /// 复制餐台命令包
    /// </summary>
    public class Command复制餐台:CommandDetailReHint<Bits复制餐台,BitsTable,TextTable,TextTable>
    {
        protected override BitsTable[] GetItems(Bits复制餐台 parameters)
        {
            return parameters.Items;
        }

        /// <summary>
        /// Each item keeps only its 台号; header and index are not used.
        /// </summary>
        protected override TextTable Convert(Bits复制餐台 header, BitsTable 明细, int index)
        {
            return new TextTable { 台号 = 明细.台号 };
        }

        protected override TextTable Convert(Bits复制餐台 parameters)
        {
            return new TextTable { 台号=parameters.台号};
        }
    }
}
