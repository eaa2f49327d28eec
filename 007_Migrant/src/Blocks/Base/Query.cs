/*
 * Base for paged queries that fetch a full result once and serve later pages from a per-device
 * cache. Invoke first validates the client's base number through GetBase and Check. A zero-based
 * value of 0 clears the device's cached list and refills it: GetResult reads the reply, and each
 * row goes through Convert into CacheT. Any other value skips the server. ReturnResult then cuts
 * the requested page from the cached list. One lock over the shared cache serialises all calls on
 * the instance.
 */
using System.Collections.Generic;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 基于分页的查询的基类
    /// </summary>
    /// <typeparam name="ParametersBitsT">参数类型， 设计为一个混合类型（包含Bits模型，也包含Text模型），而不是轻易作出性能上的改进</typeparam>
    /// <typeparam name="ParametersTextT">参数模型的首行模型</typeparam>
    /// <typeparam name="ReturnValueBitsT">返回值类型</typeparam>
    /// <typeparam name="ReturnValueTextItemT">返回值项目类型的文本模型</typeparam>
    /// <typeparam name="CacheT">缓存结果类型，可以设计为受限的元素类型，节省空间，从而避免服务器端缓存累加造成的内存泄露</typeparam>
    public abstract class Query<ParametersBitsT, ParametersTextT, ReturnValueBitsT, ReturnValueTextItemT, CacheT> : CommandParser<ParametersBitsT, ReturnValueBitsT> where ParametersTextT : class, new()
    {
        #region 子类需要重写的方法

        /// <summary>
        /// 获取由服务器端的查询得基数
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns>查询基数</returns>
        protected abstract int GetBase(ParametersBitsT parameters);

        /// <summary>
        /// 检查由客户端给出的查询基数
        /// </summary>
        /// <param name="baseNumber">基数</param>
        /// <returns>返回检查过的值</returns>
        protected abstract int Check(int baseNumber);

        /// <summary>
        /// 将参数转为其他用于将参数输出至输出流的模型，转换过程不考虑是否填充默认值
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        protected abstract ParametersTextT Convert(ParametersBitsT parameters);

        /// <summary>
        /// 根据查询得到的数据，向结果集合增加记录。
        /// </summary>
        /// <param name="reader">查询返回的数据流</param>
        /// <param name="pages">结果集合</param>
        protected abstract System.Collections.Generic.IEnumerable<ReturnValueTextItemT> GetResult(System.IO.TextReader reader, List<CacheT> pages);

        /// <summary>
        /// 单个项目的转换过程
        /// </summary>
        /// <param name="item">项目</param>
        /// <returns>经过转换后的项目</returns>
        protected abstract CacheT Convert(ReturnValueTextItemT item);

        /// <summary>
        /// 在结果集确定的情况下，从中取相应的数据打包。
        /// </summary>
        /// <param name="pages">缓存结果集合</param>
        /// <param name="baseNumber">数据在结果集合中的起始位置</param>
        /// <param name="parameters">查询参数</param>
        /// <returns>返回查询结果</returns>
        protected abstract ReturnValueBitsT ReturnResult(List<CacheT> pages, ParametersBitsT parameters, int baseNumber);

        #endregion

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="task">命令执行者</param>
        /// <param name="parameters">参数</param>
        /// <returns>返回查询结果</returns>
        protected override ReturnValueBitsT Invoke(ICommandInvoke task, ParametersBitsT parameters)
        {
            // Validation runs before the lock, so an invalid base number throws without touching
            // the cache.
            var baseNumber = Check(GetBase(parameters));
            lock (_cache)
            {
                // Each device code has its own list, so two devices paging at the same time do not
                // mix results.
                var pages = _cache.Get(task.Header.点菜机机号);

                // Only the first page queries the server. Later pages read whatever the last
                // first-page query left for this device, which is an empty list if there was none.
                if (baseNumber == 0)
                {
                    // Drops the previous result so stale rows cannot follow the new ones.
                    pages.Clear();
                    using (var reader = task.ExcuteWithResult(this, parameters, Begin))
                        foreach (var item in GetResult(reader, pages)) pages.Add(Convert(item));
                }

                // Runs for both fresh and cached data, with baseNumber as the zero-based start
                // index.
                return ReturnResult(pages, parameters, baseNumber);
            }
            
        }

        private void Begin(ParametersBitsT parameter, System.IO.TextWriter writer)
        {
            Parse(Convert(parameter), writer);
        }

        /// <summary>
        /// One cache per command instance, shared by every device that uses it.
        /// </summary>
        private readonly Cache _cache = new Cache();

        public class Cache
        {
            /// <summary>
            /// 获取一个给定值的实例
            /// </summary>
            /// <param name="identifier">标识客户端的标识符</param>
            /// <returns>返回获取到的实例</returns>
            public System.Collections.Generic.List<CacheT> Get(Code identifier)
            {
                return Tools.GetOrCreateValue(_mapping, identifier);
            }

            /// <summary>
            /// Holds one list per distinct device code seen; each list keeps its last full result
            /// until that device's next first-page query.
            /// </summary>
            private readonly Dictionary<Code, List<CacheT>> _mapping = new Dictionary<Code, List<CacheT>>();
        }
    }
}
