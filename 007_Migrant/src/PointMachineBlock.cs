using Migrant.Blocks.Base;


namespace Migrant
{
    /// <summary>
    /// 表示点菜机终端的描述块
    /// </summary>
    public class 点菜机
    {
        /// <summary>
        /// 点菜机终端编码
        /// </summary>
        [Length(3)]
        public Code 编号 { get; set; }
        /// <summary>
        /// 点菜机终端所连接的接收器编码
        /// </summary>
        [Length(1)]
        public Code 接收器编号 { get; set; }
    }
}
