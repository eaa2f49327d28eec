namespace Migrant.Blocks._5_0_0_5
{
    using Migrant.Blocks.Base;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 非客房报修地点信息
    /// </summary>
    public class Bits非客房报修地点
    {
        /// <summary>
        /// 报修地点的编码
        /// </summary>
        [GB2312(6)]
        public string 编号 { get; set; }
        /// <summary>
        /// 报修地点的名称
        /// </summary>
        [GB2312(40)]
        public string 名称 { get; set; }
        /// <summary>
        /// 报修地点的助记吗
        /// </summary>
        [GB2312WithLatin(20)]
        public MnemonicCode 助记码 { get; set; }
    }
}

namespace Migrant.Blocks._5_0_0_5
{
    using Migrant.Blocks.Base;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 表示点菜宝上传当前机器所使用的酒店名称
    /// </summary>
    public class Bits酒店名称
    {
        /// <summary>
        /// 当前酒店的名称
        /// </summary>
        [GB2312(20)]
        public string Content { get; set; }
    }
}

namespace Migrant.Blocks._5_0_0_5
{
    using Migrant.Blocks.Base;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 表示修改房态代码的命令
    /// </summary>
    public class Bits修改房态
    {
        /// <summary>
        /// 当前点菜宝的唯一标识
        /// </summary>
        [BCDCode(5)]
        public Code UID { get; set; }
        /// <summary>
        /// 当前服务人员的工号
        /// </summary>
        [BCDCode(2)]
        public Code 工号 { get; set; }
        /// <summary>
        /// 客房在OMS系统中的实际房号
        /// </summary>
        [GB2312(5)]
        public string 房号 { get; set; }
        /// <summary>
        /// 当前客房的房态代码
        /// </summary>
        [GB2312(1)]
        public string 房态代码 { get; set; }
    }
}
