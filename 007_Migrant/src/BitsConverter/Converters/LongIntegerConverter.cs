/*
 * Reads and writes signed long values as big-endian byte runs of 1 to 8 bytes. Writing first
 * checks the value against a range fixed at construction and then emits the low Length bytes.
 * Reading decodes the bytes with no range check.
 */
using System;

namespace Migrant.BitsConverter.Converters
{
    /// <summary>
    /// 整形转换器
    /// <para>范围:1至8个Byte</para>
    /// </summary>
    public class LongIntegerConverter : SimpleItemConverter<long>
    {
        readonly long _minValue;
        readonly long _maxValue;

        public LongIntegerConverter(LongIntegerBtyes length, long maxValue, long minValue)
            : base((int)length)
        {
            _minValue = minValue;
            // The upper bound is capped at what Length bytes can hold. For Length 2 this is 256^2
            // - 1 = 65535, and 8 bytes use long.MaxValue so the power does not overflow.
            _maxValue = Math.Min(maxValue, length == LongIntegerBtyes._8 ? long.MaxValue : (Tools.Power(256L, (long)Length) - 1L));
        }

        /// <summary>
        /// 从字节数组转换到数据对象
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override long Bits2Object(int index, byte[] data)
        {
            return From(index, Length, data);
        }

        /// <summary>
        /// 从数据对象转换到字节数组
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="data"></param>
        public override void Object2Bits(long value, int index, byte[] data)
        {
            if (value < _minValue || value > _maxValue)
                throw new ConvertBytesException(string.Format("值{0}不在[{1},{2}]范围内", value, _minValue, _maxValue));
            To(value, index, Length, data);
        }

        /// <summary>
        /// 从字节数组转换到数据对象
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static long From(long startIndex, int length, byte[] data)
        {
            long value = 0;
            for (int i = 0; i < length; i++)
            {
                // Each new byte shifts the earlier ones up by 8 bits, so 0x01 0x02 decodes to 258.
                // With 8 bytes, a set top bit yields a negative value.
                value <<= 8;
                value |= data[startIndex + i];
            }

            return value;
        }

        /// <summary>
        /// 从数据对象转换到字节数组
        /// <para>如果转换的值太大,就取LSB.</para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        public static void To(long value, int startIndex, int length, byte[] data)
        {

            for (var i = 0; i < length; i++)
            {
                // Byte i takes its bits from the most significant end. For 258 in 2 bytes, shift 8
                // writes 0x01 and shift 0 writes 0x02. Bits above Length bytes are dropped.
                var mv = 8 * (length - i - 1);
                data[startIndex + i] = (byte)((value >> mv) & 0xff);
            }
        }
    }
}
