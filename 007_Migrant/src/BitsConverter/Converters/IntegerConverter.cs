/*
 * Converts int values to and from fixed-width big-endian byte fields. Writes are range-checked
 * against a minimum and a width-limited maximum. Reads take the bytes as they are.
 */
using System;

namespace Migrant.BitsConverter.Converters
{
    public class IntegerConverter : SimpleItemConverter<int>
    {
        private readonly int _maxValue;
        private readonly int _minValue;

        public IntegerConverter(IntegerBtyes length, int minValue, int maxValue) : base((int)length)
        {
            _minValue = minValue;
            // A 4-byte field caps at Int32.MaxValue. For narrower fields the cap is one less than
            // Tools.Power(256, Length), keeping the value within the field's width.
            _maxValue = Math.Min(maxValue, length == IntegerBtyes._4 ? Int32.MaxValue : (Tools.Power(256, Length) - 1));

        }

        public IntegerConverter(IntegerBtyes length) : this(length, Int32.MinValue, Int32.MaxValue)
        { }

        public override int Bits2Object(int startIndex, byte[] data)
        {
            return From(startIndex, Length, data);
        }

        public override void Object2Bits(int value, int startIndex, byte[] data)
        {
            // The default minimum is Int32.MinValue, so negative values pass the check. They are
            // then written as the low bytes of their two's-complement form.
            if (value < _minValue || value > _maxValue)
            {
                throw new ConvertBytesException(string.Format("值{0}不在[{1},{2}]范围内", value,_minValue,_maxValue));
            }

            To(value, startIndex, Length, data);
        }


        /// <summary>
        /// Most significant byte comes first. For example, bytes 0x01,0x02 give (1&lt;&lt;8)|2 =
        /// 258. There is no bounds or sign check, so a 4-byte field with the top bit set reads back
        /// negative.
        /// </summary>
        public static int From(int startIndex, int length, byte[] data)
        {
            var result = 0;
            for (int index = 0; index < length; index++)
            {
                result = result << 8;
                result = result | data[startIndex + index];
            }
            return result;
        }

        public static void To(int value, int startIndex, int length, byte[] data)
        {
            var endIndex = startIndex + length;
            // The whole span is checked before any byte is written, so an oversized request leaves
            // data untouched.
            if (endIndex > data.Length)
                throw new IndexOutOfRangeException(string.Format("数据越界,不应小于{0},实际为{1}.", endIndex, data.Length));
            for (int index = 0; index < length; index++)
            {
                // For length 2, index 0 gets offset 8 (the high byte) and index 1 gets offset 0.
                var offset = 8 * (length - index - 1);
                data[startIndex + index] = (byte)((value >> offset) & 0xff);
            }
        }
    }
}
