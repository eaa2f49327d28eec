/*
 * Declares an attribute for properties, parameters and return values that plugs a
 * BCDCodeOrGB2312Converter into ItemAttribute, passing along the field length and a code length.
 */
using System;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class BCDCodeOrGB2312Attribute : ItemAttribute
    {
        /// <summary>
        /// The single-argument form passes zero as the code length.
        /// </summary>
        public BCDCodeOrGB2312Attribute(int length) : this(length, 0)
        { }

        public BCDCodeOrGB2312Attribute(int length,int codeLength) : base(new BCDCodeOrGB2312Converter(length,codeLength))
        { }
    }
}
