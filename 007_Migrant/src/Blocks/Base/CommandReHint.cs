/*
 * Base for commands whose result is simply the rest of the server reply, read in full by GetAll
 * and returned as one string.
 */
namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 执行后获取服务器一行返回值的命令基类
    /// </summary>
    public abstract class CommandReHint<ParametersBitsT, ParametersTextT> : Command<ParametersBitsT, ParametersTextT, string> where ParametersTextT : class, new()
    {
        protected override string GetResult(System.IO.TextReader reader)
        {
            return GetAll(reader);
        }
    }
}
