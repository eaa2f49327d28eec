/*
 * Converts non-negative integers to and from packed BCD, two decimal digits per byte with the high
 * nibble first, where unused nibbles hold 0xA. Object2Bits checks the range and then calls To, and
 * Bits2Object calls From; both static methods work on the field at startIndex with the given
 * length.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// BCD码的整数
    /// </summary>
    public class BCDIntegerConverter : SimpleItemConverter<int>
    {
        private readonly int _maxValue;

        public BCDIntegerConverter(int length)
            : base(length)
        {
            // Two digits fit in each byte, so the bound is the largest number with Length*2
            // digits, e.g. 999999 for length 3.
            this._maxValue = Tools.Power(10, this.Length * 2) - 1;
        }

        public BCDIntegerConverter(int length, int maxValue)
            : base(length)
        {
            // A caller-given maximum can only lower that bound, never raise it.
            this._maxValue = Math.Min(maxValue, Tools.Power(10, this.Length * 2) - 1);
        }

        public override int Bits2Object(int startIndex, byte[] data)
        {
            return From(startIndex, Length, data);
        }

        /// <exception cref="ConvertBytesException">值:{0}不在[0,{1}]范围内</exception>
        public override void Object2Bits(int value, int startIndex, byte[] data)
        {
            if (value < 0 || value > this._maxValue)
                throw new ConvertBytesException(string.Format("值{0}不在[0,{1}]范围内", value, this._maxValue));

            To(value, startIndex, Length, data);
        }

        /// <exception cref="ConvertBytesException">长度不够!,至少要{0},实际为{1}..</exception>
        /// <exception cref="ApplicationException">Tip:BCD码的无效位必须用0xa填充</exception>
        public static int From(int startIndex, int length, byte[] data)
        {
            if (startIndex + length > data.Length)
                throw new ConvertBytesException(
                    string.Format("长度不够!,至少要{0},实际为{1}.", startIndex + length, data.Length)
                );

            if (!BCD.IsSimpleBCD(startIndex, length, data))
                throw new ApplicationException("BCD码的无效位必须用0xa填充");

            int result = 0;

            // Digits are read high nibble then low nibble; the first nibble above 9 is padding and
            // ends the number, and checked arithmetic throws OverflowException instead of
            // wrapping.
            for (int i = 0; i < length; i++)
            {
                byte b = data[startIndex + i];

                int high = (b & 0xF0) >> 4;
                if (high > 9)
                    break;
                result = checked(result * 10); result = checked(result + high);

                int low = b & 0x0F;
                if (low > 9)
                    break;
                result = checked(result * 10); result = checked(result + low);
            }

            return result;
        }

        public static void To(int value, int startIndex, int length, byte[] data)
        {
            var stack = new Stack<byte>();

            // Padding the whole field with 0xAA first means any nibble not overwritten below stays
            // 0xA, the end marker that From stops at.
            Tools.Fill(0xaa, startIndex, length, data);

            // From Object2Bits only zero reaches here, since negatives are rejected; it is stored
            // as one 0x00 byte followed by padding.
            if (value <= 0)
            {
                //0的编号是：0xAAAAAA00
                data[startIndex] = 0;
                return;
            }

            // Digits come out least significant first, and the stack reverses them so they pop
            // most significant first; e.g. 123 with length 3 becomes 12 3A AA, which From reads
            // back as 123.
            while (value > 0)
            {
                stack.Push((byte)(value % 10));
                value /= 10;
            }

            int index = 0;
            while (stack.Count > 0)
            {
                int i = startIndex + index / 2;
                byte v = stack.Pop();
                byte old = data[i];

                // Even positions fill the high nibble and odd positions the low nibble of byte
                // startIndex + index/2, keeping the other nibble as it was.
                if (index % 2 == 0)
                {
                    old &= 0x0F;
                    old |= (byte)(v << 4);
                }
                else
                {
                    old &= 0xF0;
                    old |= v;
                }

                data[i] = old;
                index++;
            }
        }
    }
}
