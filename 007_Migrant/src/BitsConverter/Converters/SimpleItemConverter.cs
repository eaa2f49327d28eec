/*
 * Base for fixed-length scalar converters: the object entry point checks the value and then
 * delegates to InnerConvertObject2Bits, always reporting Length bytes as used.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;

    public abstract class SimpleItemConverter : ItemConverter
    {
        protected abstract void InnerConvertObject2Bits(object returnValue, int startIndex, byte[] request);


        protected SimpleItemConverter(Type type, int length)
            : base(type, length)
        {
        }

        /// <exception cref="ConvertBytesException">类型不匹配</exception>
        public override int ConvertObject2Bits(object value, int startIndex, byte[] request)
        {
            // A null value writes nothing and leaves the bytes as they were, yet still counts as
            // Length bytes so the fields after it stay aligned.
            if (value == null)
                return this.Length;

            if (!this.Type.IsInstanceOfType(value))
                throw new ConvertBytesException(
                    string.Format("类型不一致:应为{0},实际为{1}!", this.Type, value.GetType()));

            this.InnerConvertObject2Bits(value, startIndex, request);

            return this.Length;
        }
    }
}
