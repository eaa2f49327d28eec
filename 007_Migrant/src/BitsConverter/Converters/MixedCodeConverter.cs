/*
 * Converts a MixedCode to and from a fixed run of Length bytes. It casts through string and Text
 * and reuses GB2312Converter's From and To for the bytes.
 */
namespace Migrant.BitsConverter.Converters
{
    public class MixedCodeConverter : SimpleItemConverter<MixedCode>
    {
        public MixedCodeConverter(int length)
            : base(length)
        {
        }

        public override MixedCode Bits2Object(int index, byte[] data)
        {
            return (MixedCode)GB2312Converter.From(index, Length, data);
        }

        public override void Object2Bits(MixedCode value, int index, byte[] data)
        {
            GB2312Converter.To((string)(Text)value, index, Length, data);
        }
    }
}
