/*
 * Maps a Bits登录 login request onto the Text登录 block used by a login command whose base type pairs
 * the two.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 表示点菜宝登录的命令
    /// </summary>
    public class Command登录 : CommandReDateTimeAndHint<Bits登录, Text登录>
    {
        /// <summary>
        /// 将登录请求转换为文本形式的登录块
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected override Text登录 Convert(Bits登录 parameters)
        {
            // Copies four fields one to one, with 设备编号 stored as 机器设备号; any other Text登录 members
            // keep their defaults.
            return new Text登录
            {
                工号 = parameters.工号,
                密码 = parameters.密码,
                机器设备号 = parameters.设备编号,
                代理商编号 = parameters.代理商编号,
            };
        }
    }
}
