/*
 * Opens a table: copies the table number, guest count and waiter number into the text row and
 * returns the server's reply text.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 打开台号命令实现
    /// </summary>
    public class Command开台 : CommandReHint<BitsTableInformation, Text开台>
    {
        protected override Text开台 Convert(BitsTableInformation parameters)
        {
            return new Text开台
            {
                台号 = parameters.台号,
                客人数量 = parameters.客人数量,
                人员编号 = parameters.服务员号,
            };
        }
    }
}
