/*
 * Turns a request to take back a dish into its text record. It accepts exactly one detail line and
 * copies the table, dish, quantity, staff and approver fields from the request and that line.
 */
using System;
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_1
{
    public class Command退菜:CommandReHint<Bits退菜, Text退菜>
    {
        protected override Text退菜 Convert(Bits退菜 parameters)
        {

            if (parameters.明细项 == null || parameters.明细项.Length != 1)
                throw new RespondErrorException("必须选择一道菜！");

            Bits退菜明细 p = parameters.明细项[0];
            // The serial number's text gets "00" appended, so a serial of 123 becomes the Code
            // 12300.
            var obj = new Text退菜
            {
                台号 = parameters.台号,
                菜品号 = p.菜品号,
                数量 = p.数量,
                价格标记 = p.价格标记,
                人员编号 = parameters.人员编号,
                批准人工号 = parameters.批准人工号,
                批准人密码 = parameters.批准人密码,
                标记 = p.原因.IsT1ElseT2,
                备注 = new Hint(p.原因),
                流水号 = new Code(parameters.流水号.Text+"00")
            };

            return obj;
        }
    }
}
