/*
 * Turns a binary return-dish request into its text form, copying the shared fields and taking the
 * dish fields from the single detail item.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 一般情况下退菜
    /// </summary>
    public class Command退菜 : CommandReHint<Bits退菜, Text退菜>
    {
        /// <summary>
        /// 把点菜请求转换为文本类型
        /// </summary>
        /// <param name="parameters">点菜请求的参数</param>
        /// <returns>文本类型</returns>
        protected override Text退菜 Convert(Bits退菜 parameters)
        {
            // A null list or any count other than one is rejected, so several dishes cannot be
            // returned in one command.
            if (parameters.明细项 == null || parameters.明细项.Length != 1)
                throw new RespondErrorException("必须选择一道菜！");
            var item = parameters.明细项[0];
            // The flag is true when the reason holds a code and false when it holds text. The
            // serial number gets "00" appended, so 1234 becomes 123400.
            return new Text退菜()
            {
                台号 = parameters.台号,
                菜品号 = item.菜品号,
                数量 = item.数量,
                人员编号 = parameters.人员编号,
                批准人工号 = parameters.批准人工号,
                批准人密码 = parameters.批准人密码,

                标记 = item.原因.IsT1ElseT2,
                备注 = new Hint(item.原因),
                流水号 = new Code(parameters.流水号.Text + "00")
            };
        }
    }
}
