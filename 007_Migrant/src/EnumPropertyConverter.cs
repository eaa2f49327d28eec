/*
 * Converts enum-typed properties between their integer value and fixed-width text.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// enum型属性转换器
    /// </summary>
    public class EnumPropertyConverter : IPropertyConverter
    {
        /// <summary>
        /// 枚举类型
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// 初始化枚举型属性转换器
        /// </summary>
        /// <param name="type"></param>
        public EnumPropertyConverter(Type type)
        {
            if (!type.IsEnum) throw new ParserDefinitionException("必须是枚举类型!");
            Type = type;
        }


        public object From(string value, int length)
        {
            // The text is parsed as an Int32 and mapped onto the enum; length is not used.
            return Enum.ToObject(Type, System.Convert.ToInt32(value));
        }

        public string To(object value, int length)
        {
            // Output is right-aligned with spaces, so 3 at length 2 becomes " 3". Longer numbers
            // are not cut.
            return ((int) value).ToString().PadLeft(length);
        }
    }

}
