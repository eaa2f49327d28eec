/*
 * Maps each temporary-state text record one to one onto a binary record, copying only the number
 * and the description with no checks or defaults.
 */
namespace Migrant.Blocks._5_0_0_5
{
    /// <summary>
    /// 临时态类就在赠送上，吧一个菜品从无赠送变化成有赠送，这就是临时态的概念
    /// </summary>
    public class Download临时态 : DownloadItemOne2One<Bits临时态, Text临时态>
    {
        /// <summary>
        /// 转换到获取类型
        /// </summary>
        /// <param name="source">临时态文本</param>
        /// <returns>临时态数据</returns>
        protected override Bits临时态 Convert(Text临时态 source)
        {
            return new Bits临时态()
            {
                编号 = source.编号,
                描述 = source.描述
            };
        }
    }
}
