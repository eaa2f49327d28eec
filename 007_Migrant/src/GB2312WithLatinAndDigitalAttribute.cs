/*
 * Binds a property, parameter or return value to a MixedCodeConverter of the given length; only
 * one is allowed per target, and it is not inherited.
 */
using System;

namespace Migrant
{
    using Migrant.BitsConverter.Converters;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class GB2312WithLatinAndDigitalAttribute : ItemAttribute
    {
        public GB2312WithLatinAndDigitalAttribute(int length)
            : base(new MixedCodeConverter(length))
        { }
    }
}
