/*
 * Marks one property, parameter or return value to be encoded as a fixed-length text field by a
 * GB2312TextConverter of the given length.
 */
using System;
using Migrant.BitsConverter.Converters;
namespace Migrant
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class GB2312TextAttribute : ItemAttribute
    {
        public GB2312TextAttribute(int length)
            : base(new GB2312TextConverter(length))
        {
        }
    }
}
