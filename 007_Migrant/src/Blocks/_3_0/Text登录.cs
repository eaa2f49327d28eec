namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// Login text record. The Length values give the number of characters for each field.
    /// </summary>
    public class Text登录
    {
        /// <summary>
        /// 机器设备号 后台分配的机器设备号
        /// </summary>
        [Length(10)]
        public Code 机器设备号 { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        [Length(4)]
        public Digitals 工号 { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [Length(8)]
        public Digitals 密码 { get; set; }

        /// <summary>
        /// 代理商编号 服务器后台提供的代理商编号
        /// </summary>
        [Length(10)]
        public string 代理商编号 { get; set; }
    }
}
