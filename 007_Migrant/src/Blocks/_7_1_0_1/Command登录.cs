/*
 * Maps the binary login block from _5_0_0_5 to the text login block from _3_0.
 * CommandReDateTimeAndHint governs how the reply is handled.
 */
using System;
using System.Windows.Forms;
using Migrant.Blocks.Base;
using Bits登录 = Migrant.Blocks._5_0_0_5.Bits登录;
using Text登录 = Migrant.Blocks._3_0.Text登录;

namespace Migrant.Blocks._7_1_0_1
{
    /// <summary>
    /// (07)登录操作!
    /// </summary>
    public class Command登录 : CommandReDateTimeAndHint<Bits登录, Text登录>
    {
        /// <summary>
        /// The device's UID becomes 机器设备号. 工号, 密码 and 代理商编号 keep their names.
        /// </summary>
        protected override Text登录 Convert(Bits登录 parameters)
        {
            return new Text登录()
            {
                工号 = parameters.工号,
                密码 = parameters.密码,
                机器设备号 = parameters.UID,
                代理商编号=parameters.代理商编号
            };
        }
    }
}
