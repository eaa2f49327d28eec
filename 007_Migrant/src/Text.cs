namespace Migrant
{
    /// <summary>
    /// 文本类型
    /// </summary>
    public class Text
    {
        /// <summary>
        /// 构造是为了判断显示的转换
        /// <seealso cref="http://msdn.microsoft.com/zh-cn/library/bb384445.aspx"/>
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 获得文本
        /// </summary>
        /// <returns>文本</returns>
        public override string ToString()
        {
            // Returns the raw Value, so ToString can be null.
            return Value;
        }
        /// <summary>
        /// 转换对象到文本类型
        /// </summary>
        /// <param name="value">对象</param>
        /// <returns>文本类型</returns>
        public static implicit operator string(Text value)
        {
            // A null Text throws NullReferenceException here, not null.
            return value.Value;
        }
    }
}
