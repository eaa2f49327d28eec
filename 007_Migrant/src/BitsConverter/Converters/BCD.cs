/*
 * Reads and writes the terminal's packed BCD fields. Each byte holds two decimal digits, high
 * nibble first, and the nibble 0xA marks padding after the last digit. From and Bytes2Text read
 * digits until the first nibble above 9. Fill writes 0xAA padding, and IsSimpleEmpty treats a
 * leading 0xAA byte as an empty field.
 */
using System;
using System.Collections.Generic;


namespace Migrant.BitsConverter.Converters
{
    /// <summary>
    /// 提供一系列方法简化点菜宝BCD类型数据的转换操作
    /// </summary>
    public static class BCD
    {
        /// <summary>
        /// 从指定的字节数组中从指定的开始位置开始获取指定长度的BCD值
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int From(int startIndex, int length, byte[] data)
        {
            // Bounds are checked before the loop, so a short buffer fails with
            // ConvertBytesException instead of an index error.
            if (startIndex + length > data.Length) throw new ConvertBytesException(string.Format("长度不够!,至少要{0},实际为{1}.", startIndex + length, data.Length));

            // Only the high nibble of the first byte is examined here; see IsSimpleBCD.
            if (!IsSimpleBCD(startIndex, length, data)) throw new ApplicationException("BCD码的无效位必须用0xa填充");

            var result = 0;

            for (var index = 0; index < length; index++)
            {
                var value = data[startIndex + index];

                var value1 = (value >> 4) & 0x0F;

                // A nibble above 9 is padding and ends the number. For example, bytes 0x12 0x3A
                // give 1, 12, 123, and then the low nibble 0xA stops the loop, so the result is
                // 123. An all-0xAA field returns 0.
                if (value1 > 9) break;

                // checked turns any value past Int32.MaxValue into an OverflowException instead of
                // letting it wrap, so eleven or more digits always throw.
                result = checked(result * 10);
                result = checked(result + value1);


                var value2 = value & 0x0F;

                if (value2 > 9) break;


                result = checked(result * 10);
                result = checked(result + value2);
            }

            return result;
        }




        /// <summary>
        /// 检查指定的具有指定长度的字节数据是否为简单BCD数据
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsSimpleBCD(int startIndex, int length, byte[] data)
        {
            // Only the high nibble of the byte at startIndex is tested; length and the later bytes
            // are not read.
            return IsSimpleBCD(data[startIndex]);
        }
        /// <summary>
        /// 检查指定的编码是否为简单BCD编码
        /// </summary>
        /// <param name="btye"></param>
        /// <returns></returns>
        public static bool IsSimpleBCD(int btye)
        {
            var value1 = btye >> 4;

            var value2 = value1 & 0x0F;

            // Accepts 0 to 10, meaning digits plus the 0xA padding nibble, so 0xAA passes and 0xB0
            // fails.
            return value2 <= 10;
        }



        /// <summary>
        /// 检查指定的具有指定长度的字节数据是否为BCD数据
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsBCD(int startIndex, int length, byte[] data)
        {
            // Once a padding nibble is seen, every later nibble must also be padding. For example,
            // 0x12 0xAA is valid but 0x1A 0x2A is not.
            var isInvalidStarted = false;

            for (var i = 0; i < length; i++)
            {
                var code = data[startIndex + i];

                var value1 = (code >> 4) & 0x0F;

                if (isInvalidStarted)
                {
                    if (value1 != 0x0A) return false;
                }
                else
                {
                    if (!IsBCD(value1)) return false;

                    if (value1 == 0x0A) isInvalidStarted = true;
                }


                var value2 = code & 0x0F;

                if (isInvalidStarted)
                {
                    if (value2 != 0x0A) return false;
                }
                else
                {

                    if (!IsBCD(value2)) return false;

                    if (value2 == 0x0A) isInvalidStarted = true;
                }
            }

            return true;
        }
        /// <summary>
        /// 检查指定编码的十进制位是否为BCD编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsBCD(int code)
        {
            // Callers pass a masked nibble, so this accepts digits 0 to 9 and the 0xA padding
            // value.
            return code <= 10;
        }



        /// <summary>
        /// 检查将BCD码字节数据是否为空数据
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static bool IsSimpleEmpty(int startIndex, byte[] bytes)
        {
            // Only the first byte is tested, so a field starting with 0xAA counts as empty
            // whatever follows.
            return bytes[startIndex] == 0xAA;
        }

        /// <summary>
        /// 以无效的BCD码填充指定的字节数组中的值
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        public static void Fill(int startIndex, int length, byte[] data)
        {
            // 0xAA is two padding nibbles, which From reads as 0 and Bytes2Text reads as an empty
            // string.
            Tools.Fill((byte)0xAA, startIndex, length, data);
        }




        /// <summary>
        /// 表示十进制数值的字符表
        /// </summary>
        private static readonly char[] Mapping = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        /// <summary>
        /// 将BCD编码字节从字节数组中转换为实际的文本表示形式。该方法会去掉开头的空文本
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Bytes2Text(int startIndex, int length, byte[] data)
        {
            // A leading 0xAA byte returns empty text here, because InnerBytes2Text would collect
            // no digits and fail its numeric check.
            if (IsSimpleEmpty(startIndex, data)) return string.Empty;

            return InnerBytes2Text(startIndex, length, data);
        }


        /// <summary>
        /// 将字节数组形式的BCD编码转换为文本
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static string InnerBytes2Text(int startIndex, int length, byte[] data)
        {
            var builder = new List<char>(length * 2);

            var j = 0;

            for (; j < length; j++)
            {
                var value = data[startIndex + j];



                var value1 = (value >> 4) & 0x0F;

                // Stops at the first padding nibble. Digits stay as text, including the leading
                // zeros that From drops.
                if (value1 > 9) break;

                builder.Add(Mapping[value1]);



                var value2 = value & 0x0F;

                if (value2 > 9) break;


                builder.Add(Mapping[value2]);
            }

            var text = new string(builder.ToArray());

            // The result is discarded. The call only makes the method throw when the digits don't
            // parse as a 64-bit integer, for example when none were read or too many to fit.
            Convert.ToInt64(text);


            return text;
        }
    }
}
