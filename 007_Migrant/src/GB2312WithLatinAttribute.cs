/*
 * Property, parameter or return-value attribute that gives a GB2312 field of fixed length to a
 * MnemonicCodeConverter for encoding.
 */
using Migrant.BitsConverter.Converters;

using System;




namespace Migrant
{
    /// <summary>
    /// 标记一个GB2312编码但是定宽不满的字符串，同时字符串内部会产生助记码的现象。
    /// </summary>
    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class GB2312WithLatinAttribute : ItemAttribute
    {
        /// <summary>
        /// The length is passed straight to the converter as the field width.
        /// </summary>
        public GB2312WithLatinAttribute(int length)
            : base(new MnemonicCodeConverter(length))
        { }
    }
}
