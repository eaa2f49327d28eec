/*
 * Marks a single property, parameter or return value to be written as seven BCD bytes through a
 * BCDDateTime7Converter.
 */
using System;
using Migrant.BitsConverter.Converters;
namespace Migrant
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class BCDDateTime7Attribute : ItemAttribute
    {
        public BCDDateTime7Attribute()
            : base(new BCDDateTime7Converter())
        {
        }
    }
}
