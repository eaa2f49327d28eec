/*
 * Packs a DateTime into seven one-byte, two-digit BCD fields in this order: second, minute, hour,
 * day, month, day of week, then year. Decoding is refused.
 */
using System;

namespace Migrant.BitsConverter.Converters
{
    public class BCDDateTime7Converter : SimpleItemConverter<DateTime>
    {
        public BCDDateTime7Converter()
            : base(7)
        {
        }

        public override DateTime Bits2Object(int startIndex, byte[] data)
        {
            // Reading a time back always throws, so this converter only writes.
            throw new InvalidOperationException("不需要从本机以外的来源获取时间!");
        }

        public override void Object2Bits(DateTime value, int startIndex, byte[] data)
        {
            To(value, startIndex, data);
        }

        public static void To(DateTime value, int startIndex, byte[] data)
        {
            BCDDigitalsConverter.To(value.Second, 2, startIndex, 1, data);
            BCDDigitalsConverter.To(value.Minute, 2, startIndex + 1, 1, data);
            BCDDigitalsConverter.To(value.Hour, 2, startIndex + 2, 1, data);
            BCDDigitalsConverter.To(value.Day, 2, startIndex + 3, 1, data);
            BCDDigitalsConverter.To(value.Month, 2, startIndex + 4, 1, data);
            // DayOfWeek runs from 0 for Sunday to 6, so % 100 leaves it unchanged.
            BCDDigitalsConverter.To((int)value.DayOfWeek % 100, 2, startIndex + 5, 1, data);
            // Only the last two digits of the year fit one byte. For example, 2105 % 100 gives 5.
            BCDDigitalsConverter.To(value.Year % 100, 2, startIndex + 6, 1, data);
        }
    }
}
