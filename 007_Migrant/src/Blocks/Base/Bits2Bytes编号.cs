using Migrant.Blocks.Base;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 编号 逆向获取服务员的编号
    /// </summary>
    public class Bits2Bytes编号
    {
        /// <summary>
        /// 编号
        /// </summary>
        [BCDCode(2)]
        public Code 编号 { get; set; }
    }
}
