/*
 * Converts arrays of exactly the configured count. Decoding reads count elements one after
 * another, each ItemConverter.Length bytes apart; encoding rejects null, wrongly typed or wrongly
 * sized arrays and then writes the elements through the base ConvertItems.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;
    using System.Text;

    /// <summary>
    /// 固定长度的数组转换器
    /// </summary>
    public class StaticArrayConverter : ArrayItemConverter
    {
        private readonly int _count;

        public StaticArrayConverter(Type type, int count)
            : base(type, 0)
        {
            this._count = count;
        }

        public override object ConvertBits2Object(int startIndex, byte[] request)
        {
            var result = ConvertParameter(this._count, startIndex, request);
            return result;
        }

        /// <summary>
        /// Reads number elements into a new array of the element type; a failing element is
        /// rethrown as ApplicationException whose message names the element type, the count, the
        /// starting index and the failing position, with the original error kept as inner
        /// exception.
        /// </summary>
        protected object ConvertParameter(int number, int startIndex, byte[] request)
        {
            //创建数组 
            var returnValue = Array.CreateInstance(this.ItemConverter.Type, number);


            var builder = new StringBuilder();
            builder.AppendLine();
            builder.AppendFormat("Array<{2}> {0}~{1}~", number, startIndex, this.ItemConverter.Type);

            for (int i = 0; i < number; i++)
            {
                try
                {
                    //循环取出元素
                    var item = ((IBits2ObjectConvert)this.ItemConverter).ConvertBits2Object(startIndex, request);
                    // The offset moves by the element converter's fixed Length, not by what the
                    // element actually consumed.
                    startIndex += this.ItemConverter.Length;

                    //设置数组中的值 
                    returnValue.SetValue(item, i);
                }
                catch (Exception err)
                {
                    builder.AppendFormat("{0}:", i);
                    throw new ApplicationException(builder.ToString(), err);
                }
            }

            //返回数组
            return returnValue;
        }

        /// <exception cref="ConvertBytesException">值为null</exception>
        /// <exception cref="ConvertBytesException">类型不匹配</exception>
        /// <exception cref="ConvertBytesException">长度不匹配</exception>
        public override int ConvertObject2Bits(object value, int startIndex, byte[] request)
        {
            if (value == null)
                throw new ConvertBytesException(
                    string.Format("数组不能为空! Type:{0}", this.Type));

            if (!this.Type.IsInstanceOfType(value))
                throw new ConvertBytesException(
                    string.Format("类型不一致:应为{0},实际为{1}!", this.Type, value.GetType()));

            var array = (Array)value;
            var length = array.Length;
            // For example, with count 5 a 4-element array of the right type still throws here.
            if (length != this._count)
                throw new ConvertBytesException(string.Format("数组的长度必须等于{0}", this._count));

            return ConvertItems(array, startIndex, request);
        }
    }
}
