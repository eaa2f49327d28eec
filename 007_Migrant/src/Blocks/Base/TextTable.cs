namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 修台的抽象类型
    /// </summary>
    public class TextTable
    {
        /// <summary>
        /// 要修的台号
        /// </summary>
        [Length(4)]
        public Code 台号 { get; set; }
    }
}
