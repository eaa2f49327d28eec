using System.Globalization;

namespace Migrant
{
    public class LongIntegerPropertyConverter : PropertyConverter<long>
    {
        /// <summary>
        /// The text is read as hexadecimal, so "10" parses as 16.
        /// </summary>
        protected override long InnerFrom(string value, int length)
        {
            return long.Parse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowHexSpecifier);
        }

        /// <summary>
        /// Writes hexadecimal digits right-aligned to the field width, the base InnerFrom reads.
        /// </summary>
        protected override string InnerTo(long value, int length)
        {
            return (value.ToString("X")).PadLeft(length);
        }
    }
}
