using System;

namespace Migrant
{
    /// <summary>
    /// 表示数据在点菜宝的文本中的索引位置的特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class AddressAttribute : Attribute
    {
        /// <summary>
        /// 使用指定的索引初始化一个当前的实例
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public AddressAttribute(int start, int end)
        {
            // Start and End are stored as given; neither their order nor their range is checked.
            Start = start;


            End = end;
        }


        /// <summary>
        /// 获取当前索引的在整个消息体的开始索引
        /// </summary>
        public int Start { get; private set; }
        /// <summary>
        /// 获取当前索引的在整个消息体的结束索引
        /// </summary>
        public int End { get; private set; }
    }
}
