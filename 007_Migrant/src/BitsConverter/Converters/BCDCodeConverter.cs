/*
 * Converts a Code to and from a fixed run of Length BCD bytes. It reads through BCD.Bytes2Text and
 * writes through BCDDigitalsConverter.
 */
namespace Migrant.BitsConverter.Converters
{
    public class BCDCodeConverter : SimpleItemConverter<Code>
    {
        public BCDCodeConverter(int length)
            : base(length)
        {
        }

        public override Code Bits2Object(int startIndex, byte[] data)
        {
            // The whole field must fit before decoding. For example, startIndex 10 with Length 4
            // needs at least 14 bytes, or ConvertBytesException is thrown.
            if (startIndex + Length > data.Length)
                throw new ConvertBytesException(string.Format("长度不够!,至少要{0},实际为{1}.", startIndex + Length, data.Length));

            return new Code(BCD.Bytes2Text(startIndex, Length, data));
        }

        public override void Object2Bits(Code value, int index, byte[] data)
        {
            string text = value.Text;
            // A null or empty text is written with BCD.Fill over the field instead of as digits.
            if (string.IsNullOrEmpty(text))
                BCD.Fill(index, Length, data);
            else
                BCDDigitalsConverter.To(text, index, Length, data);
        }
    }
}
