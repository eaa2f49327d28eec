using System;

namespace Migrant
{
    /// <summary>
    /// 表示数字。该类型存在意义在于统一报文升级导致的数值类型的变动
    /// </summary>
    public class Digitals
    {
        /// <summary>
        /// 使用指定的长整型数值初始化当前实例
        /// </summary>
        /// <param name="value"></param>
        public Digitals(long value)
        {
            // Stores the decimal text of the value, e.g. 42 becomes "42", so ToInteger can
            // round-trip it.
            Text = value.ToString();
        }


        /// <summary>
        /// 以文本搜索数字的初始化方法
        /// </summary>
        internal Digitals(string value)
        {
            // The text is kept as given with no digit check; a non-numeric string only fails
            // later, in ToInteger.
            Text = value;
        }
        /// <summary>
        /// 获取当前实例的文本表示
        /// </summary>
        public string Text { get; private set; }


        /// <summary>
        /// 隐式类型转换，将64位的长整型数值转换为 Digitals 类型的实例
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static public implicit operator Digitals(long value)
        {
            return new Digitals(value);
        }
        /// <summary>
        /// 获取当前的实例的文本表示形式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Text;
        }


        internal long ToInteger()
        {
            // Throws FormatException for non-digit text and OverflowException beyond the Int64
            // range.
            return Convert.ToInt64(Text);
        }
    }
}
