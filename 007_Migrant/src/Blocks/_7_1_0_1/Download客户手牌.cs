/*
 * Maps each customer hand-tag text record one to one onto its binary record by copying the number,
 * name and card number, adding no checks or defaults.
 */
namespace Migrant.Blocks._7_1_0_1
{
    /// <summary>
    /// C = B
    /// </summary>
    public class Download客户手牌 : DownloadItemOne2One<Bits客户手牌, Text客户手牌>
    {
        /// <summary>
        /// 转换手牌信息
        /// </summary>
        /// <param name="source">手牌信息</param>
        /// <returns>手牌类型</returns>
        protected override Bits客户手牌 Convert(Text客户手牌 source)
        {
            return new Bits客户手牌()
            {
                编号 = source.编号,
                名称 = source.名称,
                卡号 = source.卡号
            };
        }
    }
}
