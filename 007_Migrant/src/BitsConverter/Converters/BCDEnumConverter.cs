/*
 * Encodes an enum's integer value as BCD digits over the converter's Length bytes, reusing
 * EnumConverter for the rest of the handling.
 */
using System;

namespace Migrant.BitsConverter.Converters
{
    public class BCDEnumConverter : EnumConverter
    {
        public BCDEnumConverter(int length, Type type)
            : base(length, type)
        { }




        /// <summary>
        /// The read hook reads the BCD digits and hands the integer back to the base class for
        /// mapping to the enum.
        /// </summary>
        protected override int InnerConvertParameter(int startIndex, byte[] request)
        {
            return BCDIntegerConverter.From(startIndex, Length, request);
        }

        protected override void InnerConvertReturnValue(int returnValue, int startIndex, byte[] request)
        {
            BCDIntegerConverter.To(returnValue, startIndex, Length, request);
        }



    }
}
