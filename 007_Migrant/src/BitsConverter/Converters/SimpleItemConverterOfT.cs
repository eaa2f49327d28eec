/*
 * Adds typed Bits2Object and Object2Bits for T, so subclasses work with T directly while the base
 * classes handle the object-typed calls and the type check.
 */
namespace Migrant.BitsConverter.Converters
{
    /// <summary>
    /// 基本的转换器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SimpleItemConverter<T> : SimpleItemConverter
    {
        protected SimpleItemConverter(int length)
            : base(typeof(T), length)
        {
        }

        public override object ConvertBits2Object(int startIndex, byte[] request)
        {
            return this.Bits2Object(startIndex, request);
        }

        protected virtual int InnerGetLength(T value)
        {
            return this.Length;
        }

        protected override void InnerConvertObject2Bits(object returnValue, int startIndex, byte[] request)
        {
            // The base ConvertObject2Bits already filters out null, so the default(T) branch only
            // matters for other callers; otherwise the value is cast or unboxed to T.
            T value = returnValue == null ? default(T) : (T)returnValue;
            this.Object2Bits(value, startIndex, request);
        }

        public abstract T Bits2Object(int startIndex, byte[] data);

        public abstract void Object2Bits(T value, int startIndex, byte[] data);
    }
}
