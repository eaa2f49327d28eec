namespace Migrant.Blocks._7_1_0_1
{
    using Migrant.BitsConverter.Converters;
    using Migrant.Blocks.Base;

    /// <summary>
    /// 表示随单下载技师据块
    /// </summary>
    public class Download技师
    {
    }
}

namespace Migrant.Blocks._7_1_0_1
{
    using Migrant.Blocks.Base;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 表示入单查询的命令
    /// </summary>
    public class Command入单查询 : QueryReText<Bits手牌Query, Text手牌>
    {
        /// <summary>
        /// 根据参数 <paramref name="parameters"/> 获取基值
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override int GetBase(Bits手牌Query parameters)
        {
            // The requested page number is used as the base value, with no range check here.
            return parameters.查询页码;
        }
        /// <summary>
        /// 将<typeparamref name="TRequest"/>转换为 <typeparamref name="TReply"/> 类型的实例
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override Text手牌 Convert(Bits手牌Query parameters)
        {
            // Only 手牌号 is copied into the reply; all other fields of the text block keep their
            // defaults.
            return new Text手牌
            {
                手牌号 = parameters.手牌号,
            };
        }
    }
}
