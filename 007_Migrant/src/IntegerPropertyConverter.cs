/*
 * Converts Int32 to and from fixed-width text: it trims on read and right-aligns with leading
 * spaces on write, so 42 at length 5 becomes "   42".
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 整型的转换器
    /// </summary>
    public class IntegerPropertyConverter : PropertyConverter<Int32>
    {
        protected override int InnerFrom(String value, int length)
        {
            return Convert.ToInt32(value.Trim());
        }

        protected override string InnerTo(Int32 value, int length)
        {
            return value.ToString().PadLeft(length);
        }
    }
}
