using System;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// 表示应用在属性上是等同为<see cref="BCDInteger"/>特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class BCDIntegerAttribute : ItemAttribute
    {
        /// <summary>
        /// 使用指定的长度初始化当前特性
        /// </summary>
        /// <param name="length"></param>
        public BCDIntegerAttribute(Int32 length)
            : base(new BCDIntegerConverter(length))
        {
        }




        /// <summary>
        /// 使用指定的长度和给定的最大值初始化当前特性
        /// </summary>
        /// <param name="length"></param>
        /// <param name="maxValue">最大整数值</param>
        public BCDIntegerAttribute(Int32 length, Int32 maxValue)
            : base(new BCDIntegerConverter(length, maxValue))
        {
        }
    }
}
