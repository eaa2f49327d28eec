using Migrant.BitsConverter;

namespace Migrant.Blocks._5_0_0_5
{
    /// <summary>
    /// 开机提示
    /// </summary>
    public class Text开机提示
    {
        /// <summary>
        /// 内容
        /// </summary>
        [Length(20)]
        public string Content { get; set; }
    }
}
