/*
 * Marks a property, parameter or return value as a decimal field by attaching a DecimalConverter
 * built from its total length, decimal length and precision.
 */
namespace Migrant
{
    using System;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 小数
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class DecimalAttribute : ItemAttribute
    {
        public DecimalAttribute(int length, int decimalLength, int decimalPrecision)
            : base(new DecimalConverter(length, decimalLength, decimalPrecision))
        {
        }
    }
}
