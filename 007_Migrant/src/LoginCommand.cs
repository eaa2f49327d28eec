using Migrant.Blocks.Base;


namespace Migrant
{
    /// <summary>
    /// 表示和登录相关的交互请求
    /// </summary>
    public class 登录请求
    {
        /// <summary>
        /// 用于匹配的操作员编号
        /// </summary>
        [Length(4)]
        public string 操作员编号 { get; set; }
        /// <summary>
        /// 用于匹配的用户密码
        /// </summary>
        [Length(8)]
        public string 密码 { get; set; }
    }
}
