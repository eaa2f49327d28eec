/*
 * Base for paged downloads keyed by table number. Only 台号 is sent to the server, and 查询基数 picks
 * which cached page is returned.
 */
namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 基于台号的查询的基类
    /// </summary>
    public abstract class CommandTable下载<ReturnValueTextItemT, ReturnValueBitsT, ReturnValueItemBitsT> : QueryReData<BitsTableQueryWithShort, TextTable, ReturnValueTextItemT, ReturnValueBitsT, ReturnValueItemBitsT> where ReturnValueTextItemT : class, new()
    {
        /// <summary>
        /// 构造器，提供缓存的每页个数。
        /// </summary>
        /// <param name="pageCount">每页个数</param>
        protected CommandTable下载(int pageCount) : base(pageCount)
        {
        }

        protected override int GetBase(BitsTableQueryWithShort parameters)
        {
            // This raw value goes through QueryReData.Check, which accepts 1 to 1000 and turns it
            // zero-based.
            return parameters.查询基数;
        }

        protected override TextTable Convert(BitsTableQueryWithShort parameters)
        {
            // Paging is not sent; it is done locally from the cached rows.
            return new TextTable
            {
                台号 = parameters.台号,
            };
        }
    }
}
