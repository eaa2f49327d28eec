/*
 * Base for commands that upload one header row plus its detail rows and return the server's reply
 * text. Begin turns the header and each detail into text models, giving every detail its own
 * serial code derived from the header's 流水号. Both row sets go to the writer, header first. The
 * inherited 流水号 cache then applies to the whole submission.
 */
using System;

using System.IO;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 同时上传表头和明细,最后返回一行服务器提示信息
    /// </summary>
    public abstract class CommandDetailAnd流水号ReHint<ParametersBitsT, ParametersItemBitsT, ParametersTextT, ParametersItemTextT> : CommandWith流水号<ParametersBitsT, ParametersTextT, string>
        where ParametersTextT : class, new()
        where ParametersItemTextT : class, new()
    {
        #region 子类需要实现的方法

        protected abstract ParametersItemTextT Convert(ParametersBitsT header, ParametersItemBitsT 明细, Code code);

        protected abstract ParametersItemBitsT[] GetItems(ParametersBitsT parameters);

        #endregion

        /// <summary>
        /// Shared empty array, so a null from GetItems is handled as "no details" and the loop
        /// below simply does nothing.
        /// </summary>
        private static readonly ParametersItemBitsT[] _EmptyItems = new ParametersItemBitsT[0];

        protected override void Begin(ParametersBitsT parameter, TextWriter writer)
        {
            var first = Convert(parameter);
            var 流水号 = Get流水号(parameter);

            var items = GetItems(parameter) ?? _EmptyItems;
            var _items = new ParametersItemTextT[items.Length];
            // Each detail's code is the header 流水号 plus a two-digit 1-based index: "123" gives
            // "12301", "12302", … "12310". PadLeft never truncates, so a 100th item yields
            // "123100".
            for (var i = 0; i < items.Length; i++)
                _items[i] = Convert(parameter, items[i], new Code(流水号.Text + (i + 1).ToString().PadLeft(2, '0')));

            // The header is written before the details; the server reads them in that order.
            Parser<ParametersTextT>.Free.Write(writer, new ParametersTextT[] { first });
            Parser<ParametersItemTextT>.Free.Write(writer, _items);
        }

        protected override string GetResult(TextReader reader)
        {
            // The full remaining reply text is the command's result.
            return GetAll(reader);
        }
    }
}
