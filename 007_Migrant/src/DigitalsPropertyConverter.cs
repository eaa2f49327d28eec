/*
 * Converts Digitals to and from fixed-width text. Reading trims trailing spaces and requires each
 * remaining character to be a digit. Writing pads with trailing spaces up to the field length.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 数字串
    /// </summary>
    public class DigitalsPropertyConverter : PropertyConverter<Digitals>
    {
        /// <summary>
        /// 把字符串以特定方式（用长度限定）解析，转换为具体对象
        /// </summary>
        /// <param name="value">字符串</param>
        /// <param name="length">长度</param>
        /// <returns>具体对象</returns>
        protected override Digitals InnerFrom(String value, int length)
        {
            // Only trailing spaces go, so a leading space fails the digit check, while an
            // all-space field yields an empty Digitals.
            value = value.TrimEnd(' ');
            foreach (var c in value)
            {
                if (!char.IsDigit(c))
                    throw new ParseTextException(String.Format("Digitals必由数字组成!,实际为{0}", value));
            }
            return new Digitals(value.ToLower());
        }

        /// <summary>
        /// 把具体对象以特定方式（用长度限定）解析，转换为字符串
        /// </summary>
        /// <param name="digitals">具体对象</param>
        /// <param name="length">长度</param>
        /// <returns>字符串</returns>
        protected override string InnerTo(Digitals digitals, int length)
        {
            // A null Digitals or a null Text writes as all spaces. A value longer than length is
            // not cut, because PadRight never shortens.
            var value = digitals == null ? String.Empty : digitals.Text ?? String.Empty;
            return value.PadRight(length, ' ');
        }
    }
}
