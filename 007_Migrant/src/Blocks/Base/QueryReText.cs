using System.Collections.Generic;
using System.IO;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 按页返回服务器文本应答的查询:第一页时查询服务器并缓存各行,每页为若干行
    /// </summary>
    public abstract class QueryReText<ParametersBitsT, ParametersTextT> : Query<ParametersBitsT, ParametersTextT, string, string, string>
        where ParametersTextT : class, new()
    {
        /// <summary>
        /// Lines of the host's reply sent in one page. Chosen: the code gives no page size.
        /// </summary>
        public const int LinesPerPage = 10;

        /// <summary>
        /// Pages are numbered from 1; the result is the index of the page's first line.
        /// </summary>
        protected override int Check(int baseNumber)
        {
            if (baseNumber < 1 || baseNumber > 255) throw new RespondErrorException(string.Format("查询页码必须在[1,255]之间,不能为{0}!", baseNumber));
            return (baseNumber - 1) * LinesPerPage;
        }

        protected override IEnumerable<string> GetResult(TextReader reader, List<string> pages)
        {
            var isOk = GetOneBoolean(reader);
            Waitting = GetOneBoolean(reader);
            if (isOk == false) throw new RespondErrorException(GetAll(reader));
            var lines = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null) lines.Add(line);
            return lines;
        }

        protected override string Convert(string item)
        {
            return item;
        }

        /// <summary>
        /// A page past the last line is empty.
        /// </summary>
        protected override string ReturnResult(List<string> pages, ParametersBitsT parameters, int baseNumber)
        {
            if (baseNumber >= pages.Count) return string.Empty;
            var count = System.Math.Min(LinesPerPage, pages.Count - baseNumber);
            return string.Join("\r\n", pages.GetRange(baseNumber, count).ToArray());
        }
    }

    /// <summary>
    /// 没有参数的文本行;Parser需要至少一个字段,所以保留一个空格
    /// </summary>
    public class EmptyText
    {
        public static readonly EmptyText _Instance = new EmptyText { 保留 = string.Empty };

        [Length(1)]
        public string 保留 { get; set; }
    }
}
