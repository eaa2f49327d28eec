
/*
 * Base for downloads that return one header row plus many item rows in a single reply. Invoke
 * sends the converted parameters through Begin and checks the two leading status booleans. It then
 * reads the header and every item row, converting each item as it goes. After the reader is
 * disposed, ReturnResult builds the header and converted items into the final value. Nothing is
 * cached between calls.
 */
namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 同服务器交互，获取某种业务指定条目的下载过程的命令基类。
    /// </summary>
    /// <typeparam name="ParametersBitsT">查询命令的参数</typeparam>
    /// <typeparam name="ParametersTextT">查询命令的参数模型</typeparam>
    /// <typeparam name="ReturnValueTextT">服务器返回值的首行模型</typeparam>
    /// <typeparam name="ReturnValueBitsT">查询命令的返回值</typeparam>
    public abstract class Download<ParametersBitsT, ParametersTextT, ReturnValueTextT, ReturnValueTextItemT, ReturnValueBitsT, ReturnValueBitsItemT> : CommandParser<ParametersBitsT, ReturnValueBitsT>
        where ParametersTextT : class, new()
        where ReturnValueTextT : class, new()
        where ReturnValueTextItemT : class, new()
    {
        #region 子类需要实现的方法

        protected abstract ParametersTextT Convert(ParametersBitsT parameters);

        protected abstract ReturnValueBitsItemT Convert(ReturnValueTextItemT item);

        protected abstract ReturnValueBitsT ReturnResult(ReturnValueTextT resultHeader, ReturnValueBitsItemT[] items);

        #endregion

        protected override ReturnValueBitsT Invoke(ICommandInvoke task, ParametersBitsT parameters)
        {
            var items = new System.Collections.Generic.List<ReturnValueBitsItemT>();
            ReturnValueTextT resultHeader;
            using (var reader = task.ExcuteWithResult(this, parameters, Begin))
            {
                var isOk = GetOneBoolean(reader);
                Waitting = GetOneBoolean(reader);
                // A false status makes the rest of the reply the error text, thrown as
                // RespondErrorException.
                if (isOk == false) throw new RespondErrorException(GetAll(reader));
                // Only the first row after the status is the header; every row after it is parsed
                // as an item.
                resultHeader = Parser<ReturnValueTextT>.Free.ReadFirst(reader);
                foreach (var row in Parser<ReturnValueTextItemT>.Free.ReadAll(reader)) items.Add(Convert(row));
            }
            // Items are collected in reply order and handed over as an array, which is empty if
            // the server sent no item rows.
            return ReturnResult(resultHeader, items.ToArray());
        }

        private void Begin(ParametersBitsT parameter, System.IO.TextWriter writer)
        {
            Parse(Convert(parameter), writer);
        }
    }
}
