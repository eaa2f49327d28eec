/*
 * Maps a 手牌 request to its text form for the 打印账单 command. Only 手牌号 is carried over.
 */
using System;
using System.Windows.Forms;
using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_1_0_1
{
    /// <summary>
    /// (07)打印单据号
    /// </summary>
    public class Command打印账单 : CommandReHint<Bits手牌, Text手牌>
    {
        /// <summary>
        /// Copies 手牌号 alone; no other field of Bits手牌 reaches the text.
        /// </summary>
        protected override Text手牌 Convert(Bits手牌 parameters)
        {
            return new Text手牌
            {
                手牌号 = parameters.手牌号
            };
        }
    }
}
