/*
 * Attribute for properties, parameters and return values that attaches a new ByteConverter through
 * ItemAttribute.
 */
using System;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class ByteAttribute : ItemAttribute
    {
        public ByteAttribute()
            : base(new ByteConverter())
        {
        }
    }
}
