/*
 * Converts strings to and from a fixed-length byte field using Constants.DefaultEncoding. The
 * static From and To do the work, and the instance methods pass Length to them.
 */
namespace Migrant.BitsConverter.Converters
{
    public class GB2312TextConverter : SimpleItemConverter<string>
    {
        public GB2312TextConverter(int length)
            : base(length)
        {
        }

        public override string Bits2Object(int index, byte[] data)
        {
            return From(index, Length, data);
        }

        /// <summary>
        /// Returns the encoded byte count, not the character count, so a multibyte character counts
        /// by its size.
        /// </summary>
        protected override int InnerGetLength(string value)
        {
            return Constants.DefaultEncoding.GetByteCount(value);
        }

        public override void Object2Bits(string value, int index, byte[] data)
        {
            To(value, index, Length, data);
        }

        public static string From(int startIndex, int length, byte[] request)
        {
            // Trailing NUL bytes, the padding that To leaves, are trimmed. For example, "AB" in a
            // 5-byte field reads back as "AB".
            return Constants.DefaultEncoding.GetString(request, startIndex, length).TrimEnd('\0');
        }

        public static void To(string value, int startIndex, int length, byte[] request)
        {
            // A null value leaves the field bytes as they were.
            if (value == null) return;

            // The field is zeroed first, so a shorter string leaves NUL padding behind it.
            Tools.Fill(0, startIndex, length, request);

            int actural = Constants.DefaultEncoding.GetBytes(value, 0, value.Length, request, startIndex);
            // Throws when the encoded byte count is larger than the field length.
            if (actural > length)
                throw new ConvertBytesException(string.Format("字符串\"{0}\"的长度在GB2312编码下的长度不能超过{1}", value, length));
        }
    }
}
