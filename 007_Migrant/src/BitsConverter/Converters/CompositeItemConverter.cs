/*
 * Converts typed values to and from byte arrays at a given startIndex. CompositeItemConverter
 * walks a record type's attributed properties, hands each one to its converter and moves the
 * offset on, so nested records and arrays are written field after field. DynamicArrayConverter
 * writes a count prefix and then the elements, while the other converters each handle one
 * fixed-width field as binary integers, BCD digits, cents, bytes or GB2312 text. Write methods
 * return the number of bytes they wrote; read methods return only the value, so the caller works
 * out how far to move.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// 复合类型的转换器:类型中带有<see cref="ItemAttribute"/>的公共属性按声明的顺序依次排列
    /// </summary>
    public class CompositeItemConverter : ItemConverter
    {
        /// <summary>
        /// This array and _converters are parallel: index i holds a property and the converter
        /// taken from its attribute.
        /// </summary>
        private readonly PropertyInfo[] _properties;
        private readonly IItemConvert[] _converters;

        public CompositeItemConverter(Type type)
            : this(type, GetItems(type))
        {
        }

        /// <summary>
        /// Private, so the property list is computed once and used both for the base Length and for
        /// the two arrays.
        /// </summary>
        private CompositeItemConverter(Type type, KeyValuePair<PropertyInfo, IItemConvert>[] items)
            : base(type, GetLength(items))
        {
            _properties = Array.ConvertAll(items, item => item.Key);
            _converters = Array.ConvertAll(items, item => item.Value);
        }

        private static KeyValuePair<PropertyInfo, IItemConvert>[] GetItems(Type type)
        {
            var items = new List<KeyValuePair<PropertyInfo, IItemConvert>>();
            // MetadataToken keeps the declaration order of the properties.
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            Array.Sort(properties, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            foreach (var property in properties)
            {
                // Properties without an ItemAttribute are skipped and take no bytes in the record.
                var attribute = Tools.GetAttribute<ItemAttribute>(property);
                if (attribute == null) continue;
                items.Add(new KeyValuePair<PropertyInfo, IItemConvert>(property, attribute.Converter));
            }
            return items.ToArray();
        }

        /// <summary>
        /// The record's fixed width. A dynamic array adds only its 1- or 2-byte prefix here, so a
        /// 4-byte integer followed by a dynamic array with maxCount 10 gives 5.
        /// </summary>
        private static int GetLength(KeyValuePair<PropertyInfo, IItemConvert>[] items)
        {
            var length = 0;
            foreach (var item in items) length += item.Value.Length;
            return length;
        }

        /// <summary>
        /// The bytes an array field takes on read: its count prefix and its elements.
        /// </summary>
        private static int GetReadLength(IItemConvert converter, object value)
        {
            // Bytes an array field actually used on read. For example, a dynamic array with a
            // 1-byte prefix and 3 elements of 6 bytes gives 1 + 3 × 6 = 19. Values that are not
            // arrays, or converters that are not array converters, use the fixed Length.
            var array = value as Array;
            if (array == null || !(converter is ArrayItemConverter)) return converter.Length;
            // The element size comes from a new CompositeItemConverter built for the array's
            // element type.
            var itemLength = new CompositeItemConverter(converter.Type.GetElementType()).Length;
            return (converter is DynamicArrayConverter ? converter.Length : 0) + array.Length * itemLength;
        }

        public override object ConvertBits2Object(int startIndex, byte[] request)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the record
            // type.
            var value = Activator.CreateInstance(Type);
            for (var i = 0; i < _converters.Length; i++)
            {
                var item = _converters[i].ConvertBits2Object(startIndex, request);
                // Read-only properties still consume their bytes; the value read for them is
                // discarded.
                if (_properties[i].CanWrite) _properties[i].SetValue(value, item, null);
                // The offset moves by what this field actually took, so fields after a
                // variable-length array start at the right byte.
                startIndex += GetReadLength(_converters[i], item);
            }
            return value;
        }

        /// <summary>
        /// A null record is written as empty BCD (0xAA) over its fixed width.
        /// </summary>
        public override int ConvertObject2Bits(object value, int startIndex, byte[] request)
        {
            if (value == null)
            {
                BCD.Fill(startIndex, Length, request);
                return Length;
            }
            // The value must be an instance of the converter's type; a subtype passes this check.
            if (!Type.IsInstanceOfType(value))
                throw new ConvertBytesException(
                    string.Format("类型不一致:应为{0},实际为{1}!", Type, value.GetType()));
            // total can be larger than Length when arrays hold elements, and it is what the caller
            // adds to its own offset.
            var total = 0;
            for (var i = 0; i < _converters.Length; i++)
            {
                var length = _converters[i].ConvertObject2Bits(_properties[i].GetValue(value, null), startIndex, request);
                startIndex += length;
                total += length;
            }
            return total;
        }
    }

    /// <summary>
    /// 可变长度的数组:先写元素个数(最多255个时1个字节,否则2个字节),再写各元素
    /// </summary>
    public class DynamicArrayConverter : ArrayItemConverter
    {
        private readonly int _maxCount;

        /// <summary>
        /// The prefix width follows maxCount: 255 gives a 1-byte count, 256 or more gives 2 bytes.
        /// </summary>
        public DynamicArrayConverter(Type type, int maxCount)
            : base(type, maxCount > 255 ? 2 : 1)
        {
            _maxCount = maxCount;
        }

        public override object ConvertBits2Object(int startIndex, byte[] request)
        {
            var count = IntegerConverter.From(startIndex, Length, request);
            // The count is checked before the array is allocated, so a corrupt prefix above the
            // limit throws instead of allocating.
            if (count > _maxCount)
                throw new ConvertBytesException(string.Format("数组的长度不能大于{0},实际为{1}", _maxCount, count));
            startIndex += Length;
            var returnValue = Array.CreateInstance(ItemConverter.Type, count);
            for (var i = 0; i < count; i++)
            {
                returnValue.SetValue(ItemConverter.ConvertBits2Object(startIndex, request), i);
                // Elements are fixed-width, so each one moves the offset by ItemConverter.Length.
                startIndex += ItemConverter.Length;
            }
            return returnValue;
        }

        public override int ConvertObject2Bits(object value, int startIndex, byte[] request)
        {
            // A null value is written as an empty array, giving a prefix of 0 and a return value
            // of Length.
            var array = value as Array ?? Array.CreateInstance(ItemConverter.Type, 0);
            if (!Type.IsInstanceOfType(array))
                throw new ConvertBytesException(
                    string.Format("类型不一致:应为{0},实际为{1}!", Type, array.GetType()));
            if (array.Length > _maxCount)
                throw new ConvertBytesException(string.Format("数组的长度不能大于{0}", _maxCount));
            IntegerConverter.To(array.Length, startIndex, Length, request);
            // Returns the prefix width plus whatever ConvertItems reports for the elements.
            return Length + ConvertItems(array, startIndex + Length, request);
        }
    }

    /// <summary>
    /// 枚举转换器的基类
    /// </summary>
    public abstract class EnumConverter : SimpleItemConverter
    {
        protected EnumConverter(int length, Type type)
            : base(type, length)
        {
        }

        protected abstract int InnerConvertParameter(int startIndex, byte[] request);

        protected abstract void InnerConvertReturnValue(int returnValue, int startIndex, byte[] request);

        public override object ConvertBits2Object(int startIndex, byte[] request)
        {
            // Enum.ToObject also accepts numbers that are not defined in the enum, so undefined
            // stored values read without an error.
            return Enum.ToObject(Type, InnerConvertParameter(startIndex, request));
        }

        protected override void InnerConvertObject2Bits(object returnValue, int startIndex, byte[] request)
        {
            // Convert.ToInt32 accepts the boxed enum value and gives its underlying number.
            InnerConvertReturnValue(Convert.ToInt32(returnValue), startIndex, request);
        }
    }

    /// <summary>
    /// 以整数存放的枚举
    /// </summary>
    public class IntegerEnumConverter : EnumConverter
    {
        public IntegerEnumConverter(IntegerBtyes length, Type type)
            : base((int)length, type)
        {
        }

        protected override int InnerConvertParameter(int startIndex, byte[] request)
        {
            return IntegerConverter.From(startIndex, Length, request);
        }

        protected override void InnerConvertReturnValue(int returnValue, int startIndex, byte[] request)
        {
            IntegerConverter.To(returnValue, startIndex, Length, request);
        }
    }

    /// <summary>
    /// 定点小数:值乘以100后以大端整数存放
    /// </summary>
    public class FixedDecimalConverter : SimpleItemConverter<decimal>
    {
        public FixedDecimalConverter(int length)
            : base(length)
        {
        }

        public override decimal Bits2Object(int startIndex, byte[] data)
        {
            // A stored 1234 reads as 12.34.
            return IntegerConverter.From(startIndex, Length, data) / 100m;
        }

        public override void Object2Bits(decimal value, int startIndex, byte[] data)
        {
            // decimal.Round rounds halves to even, so 1.005 becomes 100 cents. The range check
            // keeps negatives and values too wide for Length bytes out; with 2 bytes the upper
            // bound is Tools.Power(256, 2) - 1 cents.
            var cents = (int)decimal.Round(value * 100m);
            if (cents < 0 || cents > Tools.Power(256, Length) - 1)
                throw new ConvertBytesException(string.Format("值{0}超出了{1}个字节的范围", value, Length));
            IntegerConverter.To(cents, startIndex, Length, data);
        }
    }

    /// <summary>
    /// BCD小数:整数部分length个字节,小数部分decimalLength个字节共decimalPrecision位
    /// </summary>
    public class DecimalConverter : SimpleItemConverter<decimal>
    {
        private readonly int _integerLength;
        private readonly int _decimalPrecision;

        /// <summary>
        /// The field takes length integer bytes followed by decimalLength fraction bytes.
        /// </summary>
        public DecimalConverter(int length, int decimalLength, int decimalPrecision)
            : base(length + decimalLength)
        {
            _integerLength = length;
            _decimalPrecision = decimalPrecision;
        }

        public override decimal Bits2Object(int startIndex, byte[] data)
        {
            // An integer part that BCD.IsSimpleEmpty reports as empty reads as 0.
            var integer = BCD.IsSimpleEmpty(startIndex, data) ? 0 : BCDIntegerConverter.From(startIndex, _integerLength, data);
            var text = BCD.Bytes2Text(startIndex + _integerLength, Length - _integerLength, data);
            // The fraction digits are scaled by their own count, so "5" gives 0.5 and "25" gives
            // 0.25.
            var fraction = string.IsNullOrEmpty(text) ? 0m : decimal.Parse(text) / Tools.Power(10, text.Length);
            return integer + fraction;
        }

        public override void Object2Bits(decimal value, int startIndex, byte[] data)
        {
            // Each byte holds two BCD digits, so 2 integer bytes allow values below 10^4.
            if (value < 0 || value >= Tools.Power(10, _integerLength * 2))
                throw new ConvertBytesException(string.Format("值{0}超出了范围", value));
            var integer = (int)decimal.Truncate(value);
            // With _decimalPrecision 2, the value 12.345 gives integer 12 and fraction
            // Round(34.5), which rounds to even and gives 34.
            var fraction = (int)decimal.Round((value - integer) * Tools.Power(10, _decimalPrecision));
            BCDIntegerConverter.To(integer, startIndex, _integerLength, data);
            // The fraction is left-padded with zeros to _decimalPrecision digits, so 0.05 is
            // written as "05", not "5".
            BCDDigitalsConverter.To(fraction, _decimalPrecision, startIndex + _integerLength, Length - _integerLength, data);
        }
    }

    /// <summary>
    /// 保留的字节:读为null,写时填0
    /// </summary>
    public class IgnoreConverter : SimpleItemConverter
    {
        public IgnoreConverter(int length)
            : base(typeof(object), length)
        {
        }

        public override object ConvertBits2Object(int startIndex, byte[] request)
        {
            return null;
        }

        /// <summary>
        /// Writing ignores the value and zero-fills the reserved bytes.
        /// </summary>
        public override int ConvertObject2Bits(object value, int startIndex, byte[] request)
        {
            Tools.Fill(0, startIndex, Length, request);
            return Length;
        }

        protected override void InnerConvertObject2Bits(object returnValue, int startIndex, byte[] request)
        {
        }
    }

    /// <summary>
    /// 单个字节
    /// </summary>
    public class ByteConverter : SimpleItemConverter<byte>
    {
        public ByteConverter()
            : base(1)
        {
        }

        public override byte Bits2Object(int startIndex, byte[] data)
        {
            return data[startIndex];
        }

        public override void Object2Bits(byte value, int startIndex, byte[] data)
        {
            data[startIndex] = value;
        }
    }

    /// <summary>
    /// BCD数字串:数字靠左,高半字节在前,其余以0xA填充
    /// </summary>
    public class BCDDigitalsConverter : SimpleItemConverter<Digitals>
    {
        public BCDDigitalsConverter(int length)
            : base(length)
        {
        }

        public override Digitals Bits2Object(int startIndex, byte[] data)
        {
            return new Digitals(BCD.Bytes2Text(startIndex, Length, data));
        }

        public override void Object2Bits(Digitals value, int startIndex, byte[] data)
        {
            To(value.Text, startIndex, Length, data);
        }

        /// <summary>
        /// "123" in 3 bytes gives 12 3A AA.
        /// </summary>
        public static void To(string digits, int startIndex, int length, byte[] data)
        {
            // Each byte holds two digits, so 3 bytes take at most 6 digits.
            if (digits.Length > length * 2)
                throw new ConvertBytesException(string.Format("数字\"{0}\"的长度不能超过{1}", digits, length * 2));
            // The field is pre-filled before the digits go in, so nibbles past the last digit keep
            // the filler.
            BCD.Fill(startIndex, length, data);
            for (var i = 0; i < digits.Length; i++)
            {
                var digit = digits[i] - '0';
                if (digit < 0 || digit > 9)
                    throw new ConvertBytesException(string.Format("\"{0}\"不是数字", digits));
                // An even i writes the high nibble and an odd i the low nibble, keeping the other
                // half. For "123", i0 gives 1A, i1 gives 12 and i2 gives 3A in the next byte.
                var index = startIndex + i / 2;
                data[index] = i % 2 == 0
                    ? (byte)((data[index] & 0x0F) | (digit << 4))
                    : (byte)((data[index] & 0xF0) | digit);
            }
        }

        /// <summary>
        /// The value is zero-padded to the given number of digits, so second 5 gives 05.
        /// </summary>
        public static void To(int value, int digits, int startIndex, int length, byte[] data)
        {
            // A negative value formats with a leading '-', which fails the digit check and throws.
            To(value.ToString().PadLeft(digits, '0'), startIndex, length, data);
        }
    }

    /// <summary>
    /// 定长的GB2312文本
    /// </summary>
    public class GB2312Converter : GB2312TextConverter
    {
        public GB2312Converter(int length)
            : base(length)
        {
        }
    }

    /// <summary>
    /// 助记码(GB2312编码)的转换器
    /// </summary>
    public class MnemonicCodeConverter : SimpleItemConverter<MnemonicCode>
    {
        public MnemonicCodeConverter(int length)
            : base(length)
        {
        }

        public override MnemonicCode Bits2Object(int index, byte[] data)
        {
            // Reading and writing delegate to the static GB2312 helpers, using this converter's
            // Length as the field width.
            return GB2312Converter.From(index, Length, data);
        }

        public override void Object2Bits(MnemonicCode value, int index, byte[] data)
        {
            GB2312Converter.To(value, index, Length, data);
        }
    }
}
