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
        /// Writes decimal digits right-aligned to the field width, so output and input use
        /// different bases.
        /// </summary>
        protected override string InnerTo(long value, int length)
        {
            return (value.ToString()).PadLeft(length);
        }
    }
}
