/*
 * Converters between the text of a fixed-width field and a property value, each overriding
 * InnerFrom to read and InnerTo to write for a given field length. On read, codes, booleans and
 * decimals trim spaces on both sides, while the text-like kinds trim only trailing spaces, so
 * their leading spaces are kept. On write, codes, booleans and decimals are right-aligned with
 * PadLeft, while the text-like kinds delegate to StringPropertyConverter.To.
 * CodeOrStringPropertyConverter.Parse and ToText are shared with the Hint converter.
 */
using System;
using System.Globalization;

namespace Migrant
{
    /// <summary>
    /// 编号:右对齐,例如命令头"0301   7"中的机号
    /// </summary>
    public class CodePropertyConverter : PropertyConverter<Code>
    {
        protected override Code InnerFrom(string value, int length)
        {
            // Both sides are trimmed, so a right-aligned field "   7" yields the code "7".
            return new Code(value.Trim(' '));
        }

        protected override string InnerTo(Code value, int length)
        {
            // A null code writes a field of spaces only. PadLeft never cuts text, so a code longer
            // than length comes back at its full width; "7" at length 4 gives "   7".
            return (value == null ? string.Empty : value.Text).PadLeft(length, ' ');
        }
    }

    /// <summary>
    /// 编号或文本:全为数字时为编号
    /// </summary>
    public class CodeOrStringPropertyConverter : PropertyConverter<Or<Code, string>>
    {
        internal static Or<Code, string> Parse(string value)
        {
            var text = value.Trim(' ');
            // Only texts of 1 to 18 characters are tested. An empty text, or one of 19 characters
            // or more, stays a string even when it holds only digits.
            if (text.Length > 0 && text.Length < 19)
            {
                var isCode = true;
                // Only the ASCII digits '0' to '9' count. "0012" becomes a Code that keeps its
                // leading zeros, while "12a" or "1 2" stays a string.
                foreach (var c in text) isCode &= c >= '0' && c <= '9';
                if (isCode) return new Or<Code, string>(new Code(text));
            }
            return new Or<Code, string>(text);
        }

        internal static string ToText(Or<Code, string> value)
        {
            if (value == null) return string.Empty;
            // A null Or gives an empty text. Otherwise IsT1ElseT2 picks the Code's Text, or else
            // the string side, each read with an empty fallback.
            return value.IsT1ElseT2 ? value.GetValueOrDefaultOfT1(new Code(string.Empty)).Text : value.GetValueOrDefaultOfT2(string.Empty);
        }

        protected override Or<Code, string> InnerFrom(string value, int length)
        {
            return Parse(value);
        }

        protected override string InnerTo(Or<Code, string> value, int length)
        {
            // The extra null check means StringPropertyConverter.To is never handed null.
            return StringPropertyConverter.To(ToText(value) ?? string.Empty, length);
        }
    }

    /// <summary>
    /// 备注:编号或文本
    /// </summary>
    public class HintPropertyConverter : PropertyConverter<Hint>
    {
        protected override Hint InnerFrom(string value, int length)
        {
            return new Hint(CodeOrStringPropertyConverter.Parse(value));
        }

        protected override string InnerTo(Hint value, int length)
        {
            // A null Hint, or one whose text is null, is written as empty text.
            return StringPropertyConverter.To(value == null ? string.Empty : value.GetText() ?? string.Empty, length);
        }
    }

    /// <summary>
    /// 混合编号
    /// </summary>
    public class MixedCodePropertyConverter : PropertyConverter<MixedCode>
    {
        protected override MixedCode InnerFrom(string value, int length)
        {
            // Only trailing padding is removed, and the string becomes a MixedCode through a
            // conversion from string.
            return value.TrimEnd(' ');
        }

        protected override string InnerTo(MixedCode value, int length)
        {
            return StringPropertyConverter.To(value == null ? string.Empty : value.Value ?? string.Empty, length);
        }
    }

    /// <summary>
    /// 助记码
    /// </summary>
    public class MnemonicCodePropertyConverter : PropertyConverter<MnemonicCode>
    {
        protected override MnemonicCode InnerFrom(string value, int length)
        {
            return value.TrimEnd(' ');
        }

        protected override string InnerTo(MnemonicCode value, int length)
        {
            return StringPropertyConverter.To(value == null ? string.Empty : value.Value ?? string.Empty, length);
        }
    }

    /// <summary>
    /// 一般助记码(字母、数字与空格)
    /// </summary>
    public class TextWithLatinDigitalAndSpacePropertyConverter : PropertyConverter<MixedMnemonicCode>
    {
        protected override MixedMnemonicCode InnerFrom(string value, int length)
        {
            return value.TrimEnd(' ');
        }

        protected override string InnerTo(MixedMnemonicCode value, int length)
        {
            return StringPropertyConverter.To(value == null ? string.Empty : value.Value ?? string.Empty, length);
        }
    }

    /// <summary>
    /// 布尔值:"1"或"0"
    /// </summary>
    public class BooleanPropertyConverter : PropertyConverter<bool>
    {
        protected override bool InnerFrom(string value, int length)
        {
            // The value is trimmed before matching, so "  1" reads as true. A blank field or any
            // other text throws ParseTextException, and the message quotes the untrimmed value.
            switch (value.Trim(' '))
            {
                case "1":
                    return true;
                case "0":
                    return false;
                default:
                    throw new ParseTextException(string.Format("表示Boolean的字符串只能为\"0\"或\"1\"!,而不能为\"{0}\"!", value));
            }
        }

        protected override string InnerTo(bool value, int length)
        {
            // At length 1 this writes just "1" or "0". A wider field is padded with spaces on the
            // left.
            return (value ? "1" : "0").PadLeft(length, ' ');
        }
    }

    /// <summary>
    /// 小数:两位小数,右对齐
    /// </summary>
    public class DecimalPropertyConverter : PropertyConverter<decimal>
    {
        protected override decimal InnerFrom(string value, int length)
        {
            // The invariant culture means '.' is always the decimal separator. A blank field makes
            // decimal.Parse throw FormatException rather than reading as zero.
            return decimal.Parse(value.Trim(' '), CultureInfo.InvariantCulture);
        }

        protected override string InnerTo(decimal value, int length)
        {
            // Always two decimals, right-aligned: 3.5 at length 8 gives "    3.50". A value wider
            // than length is not cut.
            return value.ToString("f2", CultureInfo.InvariantCulture).PadLeft(length, ' ');
        }
    }
}
