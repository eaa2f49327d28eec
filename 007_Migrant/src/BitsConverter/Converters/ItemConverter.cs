/*
 * Common base for field converters that stores the converted Type and its fixed Length; subclasses
 * supply the two abstract conversions.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;

    public abstract class ItemConverter : IItemConvert
    {
        public abstract object ConvertBits2Object(int startIndex, byte[] request);
        public abstract int ConvertObject2Bits(object value, int startIndex, byte[] request);

        protected ItemConverter(Type type, int length)
        {
            this.Length = length;
            this.Type = type;
        }

        #region 成员

        public Type Type { get; private set; }

        public int Length { get; private set; }

        #endregion

        #region IBits2ObjectConvert 成员

        /// <summary>
        /// The address and endIndex are ignored, so decoding depends only on startIndex and the
        /// bytes.
        /// </summary>
        public object ConvertBits2Object(Code address, int startIndex, int endIndex, byte[] request)
        {
            return this.ConvertBits2Object(startIndex, request);
        }

        #endregion
    }
}
