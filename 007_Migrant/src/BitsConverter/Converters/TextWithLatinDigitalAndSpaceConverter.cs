/*
 * Converts a MixedMnemonicCode to and from a GB2312 field of Length bytes at a given index in a
 * byte array, with GB2312Converter doing both directions.
 */
namespace Migrant.BitsConverter.Converters
{
    /// <summary>
    /// 一般助记码（GB2312编码）的转换器
    /// </summary>
    public class TextWithLatinDigitalAndSpaceConverter : SimpleItemConverter<MixedMnemonicCode>
    {
        public TextWithLatinDigitalAndSpaceConverter(int length)
            : base(length)
        {
        }
        public override MixedMnemonicCode Bits2Object(int index, byte[] data)
        {
            return (MixedMnemonicCode)GB2312Converter.From(index, Length, data);
        }
        public override void Object2Bits(MixedMnemonicCode value, int index, byte[] data)
        {
            // The value passes through Text's implicit string conversion, which reads Value and so
            // fails on a null object.
            GB2312Converter.To((string)(Text)value, index, Length, data);
        }
    }
}
