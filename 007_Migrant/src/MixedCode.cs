namespace Migrant
{
    /// <summary>
    /// 混合编号类型,主要用于文本与二进制转换时识别类型
    /// <para>GB 2312范围使用GB 2312编码</para>
    /// <para>纯Digital(0-9)范围使用BCD编码</para>
    /// </summary>
    public class MixedCode:Text
    {
        /// <summary>
        /// 混合编号类型的初始化
        /// </summary>
        public MixedCode()
        {
           
        }

        /// <summary>
        /// This wraps a string so it converts as a mixed code rather than a plain string.
        /// </summary>
        public static implicit operator MixedCode(string value)
        {
            return new MixedCode{Value = value};
        }
    }
}
