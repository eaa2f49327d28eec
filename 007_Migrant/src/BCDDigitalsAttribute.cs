/*
 * Marks a property, parameter or return value so that its value converts through a
 * BCDDigitalsConverter of the given length, once per target and not inherited.
 */
using System;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// BCD数字
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Property |
        AttributeTargets.Parameter |
        AttributeTargets.ReturnValue,
        AllowMultiple = false, Inherited = false)]
    public class BCDDigitalsAttribute : ItemAttribute
    {
        public BCDDigitalsAttribute(int length)
            : base(new BCDDigitalsConverter(length))
        {
        }
    }
}
