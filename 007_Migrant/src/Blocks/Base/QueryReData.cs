
/*
 * Paged query base where every cached row is a converted item and pages have a fixed size given by
 * the constructor. GetResult checks the status booleans and yields the parsed text rows for Query
 * to convert and cache. ReturnResult copies one page from the cache and passes it on with the
 * total row count. Check maps the client's 1-based base number to a zero-based start.
 */
namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 所有基于文本中间状态的查询类
    /// </summary>
    public abstract class QueryReData<ParametersBitsT, ParametersTextT, ReturnValueTextItemT, ReturnValueBitsT, ReturnValueItemBitsT> : Query<ParametersBitsT, ParametersTextT, ReturnValueBitsT, ReturnValueTextItemT, ReturnValueItemBitsT>

        where ParametersTextT : class, new()

        where ReturnValueTextItemT : class, new()
    {
        /// <summary>
        /// Maximum rows in one returned page.
        /// </summary>
        private readonly int _pageCount;

        protected abstract ReturnValueBitsT Convert(ParametersBitsT parameters, int count, ReturnValueItemBitsT[] items);

        protected QueryReData(int pageCount)
        {
            _pageCount = pageCount;
        }

        /// <summary>
        /// 根据查询得到的数据，向结果集合增加记录。
        /// </summary>
        /// <param name="reader">查询返回的数据流</param>
        /// <param name="items">服务器端缓存</param>
        protected override System.Collections.Generic.IEnumerable<ReturnValueTextItemT> GetResult(System.IO.TextReader reader, System.Collections.Generic.List<ReturnValueItemBitsT> items)
        {
            var isOk = GetOneBoolean(reader);
            Waitting = GetOneBoolean(reader);
            // As in the other commands, a false status means the remaining text is the error
            // message.
            if (isOk == false) throw new RespondErrorException(GetAll(reader));
            // Clears the cache list again so it holds only rows from this reply.
            items.Clear();
            // Query.Invoke converts and adds each row returned here to the cache.
            return Parser<ReturnValueTextItemT>.Free.ReadAll(reader);
        }

        /// <summary>
        /// 在结果集确定的情况下，从中取相应的数据打包。
        /// </summary>
        /// <param name="items">缓存结果集合</param>
        /// <param name="baseNumber">数据在结果集合中的起始位置</param>
        /// <param name="parameters">查询参数</param>
        /// <returns>返回查询结果</returns>
        protected override ReturnValueBitsT ReturnResult(System.Collections.Generic.List<ReturnValueItemBitsT> items, ParametersBitsT parameters, int baseNumber)
        {
            // Example with page size 45 and 100 cached rows: base 45 copies 45 rows (45–89), and
            // base 90 copies only the 10 rows left.
            var copyLength = (baseNumber + _pageCount) > items.Count ? items.Count - baseNumber : _pageCount;
            var copyValues = new ReturnValueItemBitsT[copyLength];
            items.CopyTo(baseNumber, copyValues, 0, copyLength);
            // The full cached count is passed, not the page length, so the caller can tell how
            // many rows exist in total.
            return Convert(parameters, items.Count, copyValues);
        }

        /// <summary>
        /// 检查由客户端给出的查询基数
        /// </summary>
        /// <param name="baseNumber">基数</param>
        /// <returns>返回检查过的值</returns>
        protected override int Check(int baseNumber)
        {
            // The client counts from 1 and may ask for 1 to 1000; anything else is rejected with
            // the value in the message.
            if (baseNumber < 1 || baseNumber > 1000) throw new RespondErrorException(string.Format("查询基数必须在[1,1000]之间,不能为{0}!", baseNumber));
            // Client 1 becomes 0, which triggers a fresh server query; client 46 becomes 45, the
            // start of the second 45-row page.
            return baseNumber - 1;
        }
    }
}
