/*
 * Writes a string into a request buffer using Constants.DefaultEncoding. The reported length is
 * the encoded byte count rather than the character count, so callers can size the buffer before
 * writing. A null string counts as zero bytes and writes nothing.
 */
using System;

namespace Migrant.BitsConverter.Converters
{
    public class ReturnStringConverter : IObject2BitsConvert
    {
        #region Implementation of IObject2BitsConvert

        public Type Type
        {
            get { return _Type; }
        }

        public int GetLength(object value)
        {
            return GetLengthOfText((string)value);
        }

        public int ConvertObject2Bits(object value, int startIndex, byte[] request)
        {
            return ConvertObject2BitsOfText((string)value, startIndex, request);
        }

        public static int GetLengthOfText(string value)
        {
            if (value == null)
                return 0;

            var str = value;
            return Constants.DefaultEncoding.GetByteCount(str);
        }
        public static int ConvertObject2BitsOfText(string value, int startIndex, byte[] request)
        {
            if (value == null)
                return 0;

            var str = value;
            // Encoding.GetBytes returns the number of bytes written. It throws if request lacks
            // room from startIndex onward.
            return Constants.DefaultEncoding.GetBytes(str, 0, str.Length, request, startIndex);
        }

        #endregion

        private static readonly Type _Type = typeof(string);
    }

}
