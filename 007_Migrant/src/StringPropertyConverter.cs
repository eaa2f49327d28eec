/*
 * Converts strings to and from fixed-width fields. To checks the byte count under
 * Constants.DefaultEncoding against a limit and right-pads with spaces, while InnerFrom strips
 * trailing spaces on the way back.
 */
using System;


namespace Migrant
{
    public class StringPropertyConverter : PropertyConverter<string>
    {
        protected override string InnerFrom(string value, int length)
        {
            return value.TrimEnd(' ');
        }

        protected override string InnerTo(string value, int length)
        {
            // A null value becomes an all-space field: with "" the byte count is 0, so To pads to
            // length spaces.
            return To(value ?? "", length);
        }

        public static string To(string value, int maxLength)
        {
            value = value.Replace('\0', ' ');
            var bytesLength = Constants.DefaultEncoding.GetByteCount(value);
            if (maxLength < bytesLength) throw new ParseTextException(string.Format("字符串\"{0}\"的长度在GB2312编码下的长度不能超过{1}", value, maxLength));
            // This adds maxLength minus bytesLength spaces. A 2-character value taking 4 bytes,
            // with maxLength 6, pads to 4 characters.
            return maxLength == bytesLength ? value : value.PadRight(maxLength - bytesLength + value.Length, ' ');
        }
    }
    public class CancelledException : Exception
    {
        /// <summary>
        /// The internal constructor means only this assembly can create the exception.
        /// </summary>
        internal CancelledException(string message) : base(message) { }
    }
}
