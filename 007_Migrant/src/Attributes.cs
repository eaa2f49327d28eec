/*
 * Declares the attributes that mark properties, parameters and return values with their binary
 * layout in records. Each ItemAttribute subclass builds one converter from its constructor
 * arguments and passes it to the base class, so applying an attribute chooses how that member is
 * read and written. LengthAttribute only holds a byte count and creates no converter.
 */
using System;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// 文本模型中字段的长度(GB2312编码下的字节数)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LengthAttribute : Attribute
    {
        /// <summary>
        /// The value is stored as given, with no range check.
        /// </summary>
        public LengthAttribute(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    /// <summary>
    /// BCD编码的编号
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class BCDCodeAttribute : ItemAttribute
    {
        /// <summary>
        /// length is the field's byte count and is passed unchanged to BCDCodeConverter.
        /// </summary>
        public BCDCodeAttribute(int length)
            : base(new BCDCodeConverter(length))
        {
        }
    }

    /// <summary>
    /// 定长的GB2312文本
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GB2312Attribute : ItemAttribute
    {
        public GB2312Attribute(int length)
            : base(new GB2312Converter(length))
        {
        }
    }

    /// <summary>
    /// 大端整数
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class IntegerAttribute : ItemAttribute
    {
        public IntegerAttribute(IntegerBtyes bytes)
            : base(new IntegerConverter(bytes))
        {
        }

        /// <summary>
        /// minValue and maxValue are handed to IntegerConverter together with the byte width.
        /// </summary>
        public IntegerAttribute(IntegerBtyes bytes, int minValue, int maxValue)
            : base(new IntegerConverter(bytes, minValue, maxValue))
        {
        }
    }

    /// <summary>
    /// 枚举
    /// </summary>
    public abstract class EnumAttribute : ItemAttribute
    {
        /// <summary>
        /// Abstract, so a concrete enum attribute must provide the converter for the enum's storage
        /// form.
        /// </summary>
        protected EnumAttribute(EnumConverter converter)
            : base(converter)
        {
        }
    }

    /// <summary>
    /// 数组
    /// </summary>
    public abstract class ArrayAttribute : ItemAttribute
    {
        /// <summary>
        /// Concrete array attributes supply an ArrayItemConverter, which CompositeItemConverter
        /// treats differently when it works out how many bytes a read took.
        /// </summary>
        protected ArrayAttribute(ArrayItemConverter converter)
            : base(converter)
        {
        }
    }

    /// <summary>
    /// 可变长度的数组,最多maxCount个元素
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class DynamicArrayAttribute : ArrayAttribute
    {
        /// <summary>
        /// type is the array type. When maxCount is above 255, the count prefix becomes 2 bytes
        /// instead of 1.
        /// </summary>
        public DynamicArrayAttribute(Type type, int maxCount)
            : base(new DynamicArrayConverter(type, maxCount))
        {
        }
    }

    /// <summary>
    /// 两位小数的定点数
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class FixedDecimalAttribute : ItemAttribute
    {
        /// <summary>
        /// length bytes hold the value times 100, for example 12.34 stored as 1234.
        /// </summary>
        public FixedDecimalAttribute(int length)
            : base(new FixedDecimalConverter(length))
        {
        }
    }

    /// <summary>
    /// 一般助记码(字母、数字与空格)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GB2312WithLatinDigitalAndSpaceAttribute : ItemAttribute
    {
        /// <summary>
        /// length is the field's byte count and is passed unchanged to
        /// TextWithLatinDigitalAndSpaceConverter.
        /// </summary>
        public GB2312WithLatinDigitalAndSpaceAttribute(int length)
            : base(new TextWithLatinDigitalAndSpaceConverter(length))
        {
        }
    }
}
