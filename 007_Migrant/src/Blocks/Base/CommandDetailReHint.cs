/*
 * Sends a command in text form as one header line followed by any number of detail lines, then
 * returns the host's reply as a single string. A subclass supplies GetItems and both Convert
 * methods. Begin converts the header with the one-argument Convert, converts each detail with its
 * header and position, and only then writes the lines.
 */
using System.IO;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 同时上传表头和明细(不带流水号),最后返回一行服务器提示信息
    /// </summary>
    public abstract class CommandDetailReHint<ParametersBitsT, ParametersItemBitsT, ParametersTextT, ParametersItemTextT> : Command<ParametersBitsT, ParametersTextT, string>
        where ParametersTextT : class, new()
        where ParametersItemTextT : class, new()
    {
        /// <summary>
        /// index counts the detail lines from 1.
        /// </summary>
        protected abstract ParametersItemTextT Convert(ParametersBitsT header, ParametersItemBitsT 明细, int index);

        protected abstract ParametersItemBitsT[] GetItems(ParametersBitsT parameters);

        /// <summary>
        /// Used when GetItems returns null. Begin then converts and writes no detail lines instead
        /// of throwing on items.Length.
        /// </summary>
        private static readonly ParametersItemBitsT[] _EmptyItems = new ParametersItemBitsT[0];

        /// <summary>
        /// The header line first, then one line per detail.
        /// </summary>
        protected override void Begin(ParametersBitsT parameter, TextWriter writer)
        {
            var first = Convert(parameter);
            var items = GetItems(parameter) ?? _EmptyItems;
            // Every detail is converted before anything is written, so an exception from Convert
            // leaves the writer untouched.
            var _items = new ParametersItemTextT[items.Length];
            for (var i = 0; i < items.Length; i++)
                _items[i] = Convert(parameter, items[i], i + 1);

            // Parser writes arrays of lines, so the header goes in a one-element array. It is
            // written before the details, which keeps the header as the first line.
            Parser<ParametersTextT>.Free.Write(writer, new ParametersTextT[] { first });
            Parser<ParametersItemTextT>.Free.Write(writer, _items);
        }

        protected override string GetResult(TextReader reader)
        {
            // The whole remaining reply is read by GetAll and becomes the hint string.
            return GetAll(reader);
        }
    }
}
