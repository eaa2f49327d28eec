using Migrant.Blocks.Base;
using Migrant.BitsConverter.Converters;

namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 表示按照菜品勾挑的结果统一上传到服务器的消息块
    /// </summary>
    public class Bits按菜品勾挑上传
    {
        /// <summary>
        /// 当前要上传的台号
        /// </summary>
        [BCDCode(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// 一个数组，一个元素对应一个菜品
        /// </summary>
        [DynamicArray(typeof(Bits按菜品勾挑上传Item), 50)]
        public Bits按菜品勾挑上传Item[] Items { get; set; }
    }
}
