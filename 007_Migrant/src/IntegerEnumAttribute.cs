using System;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// 表示应用在属性上是等同为<see cref="IntegerEnumAttribute"/>特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class IntegerEnumAttribute : EnumAttribute
    {
        /// <summary>
        /// 使用指定的长度和枚举类型初始化当前特性
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="type"></param>
        public IntegerEnumAttribute(IntegerBtyes bytes, Type type)
            : base(new IntegerEnumConverter(bytes, type))
        {
        }
    }
}
