/*
 * Reads and writes nullable decimals in fixed-width text fields, where a blank field stands for
 * null.
 */
using System;

namespace Migrant
{
	/// <summary>
	///  转换Decimal?类型
	/// </summary>
    public class NullabeDecimalPropertyConverter : PropertyConverter<Nullable<decimal>>
	{
		protected override Nullable<decimal> InnerFrom(string value, int length)
		{
            string v = value.Trim(' ');
			return string.IsNullOrEmpty(v)?new Nullable<decimal>():decimal.Parse(v);
		}

        protected override string InnerTo(Nullable<decimal> value, int length)
		{
			// Writes two decimals and left-pads with spaces to the given length, so 3.5 at length
			// 6 becomes "  3.50" and null becomes six spaces.
			return (value.HasValue?value.Value.ToString("f2"):string.Empty).PadLeft(length, ' ');
		}
	}
}
