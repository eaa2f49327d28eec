/*
 * Serialises a DateTimeAndHint into a byte buffer: a 7-byte BCD date-time at startIndex, then the
 * hint text right after it.
 */
using Migrant.Blocks.Base;

using System;

namespace Migrant.BitsConverter.Converters
{
    public class BCDDateTime7AndHintConverter : IObject2BitsConvert
    {
        private static readonly System.Type _Type = typeof(DateTimeAndHint);

        public int ConvertObject2Bits(object value, int startIndex, Byte[] request)
        {
            var hintAndTime = (DateTimeAndHint)value;
            BCDDateTime7Converter.To(DateTime.Now, startIndex, request);
            // The returned count is the text's bytes plus the 7 date-time bytes, so callers can
            // advance past both fields.
            return ReturnStringConverter.ConvertObject2BitsOfText(hintAndTime.Text, startIndex + 7, request) + 7;
        }

        public Type Type { get { return _Type; } }
    }
}
