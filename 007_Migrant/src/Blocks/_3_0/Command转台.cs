/*
 * Moves a table: sends the two table numbers in one text row and returns the server's reply text.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 转台命令实现
    /// </summary>
    public class Command转台 : CommandReHint<BitsTwoTable, TextTwoTable>
    {
        protected override TextTwoTable Convert(BitsTwoTable parameters)
        {
            return new TextTwoTable
            {
                台号1 = parameters.台号1,
                台号2 = parameters.台号2,
            };
        }
    }
}
