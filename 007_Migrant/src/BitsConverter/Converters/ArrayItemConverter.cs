/*
 * Base for array converters: the element type is turned into its array type for the base Type, and
 * a CompositeItemConverter built for the element type encodes each item.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;

    public abstract class ArrayItemConverter : ItemConverter
    {
        private readonly IItemConvert _itemConverter;

        protected ArrayItemConverter(Type type, int length)
            : base(type.MakeArrayType(), length)
        {
            this._itemConverter = new CompositeItemConverter(type);
        }

        protected IItemConvert ItemConverter
        {
            get
            {
                return this._itemConverter;
            }
        }

        /// <summary>
        /// Writes every element back to back, moving startIndex by the length each element reports,
        /// and returns the total bytes written; an empty array writes nothing and returns 0.
        /// </summary>
        protected int ConvertItems(Array array, int startIndex, byte[] request)
        {
            var totalLength = 0;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array.GetValue(i);
                var length = this._itemConverter.ConvertObject2Bits(item, startIndex, request);
                startIndex += length;
                totalLength += length;
            }
            return totalLength;
        }
    }
}
