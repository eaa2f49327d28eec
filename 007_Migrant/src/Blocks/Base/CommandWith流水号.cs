/*
 * Runs a command whose parameters carry a unique 流水号 and caches each device's last result, so a
 * repeated submission is answered without the server. Invoke holds a lock over one per-instance
 * cache keyed by the device number. It looks for a recent result with the same 流水号, and otherwise
 * sends the request through Begin. It then reads two status booleans, throws on failure and parses
 * the result through GetResult. Only successful results are stored, and each entry stays valid for
 * 13 seconds.
 */
using System.Collections.Generic;

using System.IO;

using System;



namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 上传明细条目并在服务器返回值内包含唯一流水号的命令
    /// </summary>
    /// <typeparam name="ParametersBitsT">参数的首行模型</typeparam>
    /// <typeparam name="ParametersTextT">参数首行文本模型</typeparam>
    /// <typeparam name="ReturnValueBitsT">返回值类型</typeparam>
    public abstract class CommandWith流水号<ParametersBitsT, ParametersTextT, ReturnValueBitsT> : CommandParser<ParametersBitsT, ReturnValueBitsT>
        where ParametersTextT : class, new()
        where ReturnValueBitsT : class
    {
        #region 子类需要重写的方法

        /// <summary>
        /// 获取参数中的流水号
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns>流水号</returns>
        protected abstract Code Get流水号(ParametersBitsT parameters);

        protected abstract ParametersTextT Convert(ParametersBitsT parameters);

        protected abstract ReturnValueBitsT GetResult(TextReader reader);

        #endregion

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="task">命令执行者</param>
        /// <param name="parameters">参数</param>
        /// <returns>返回命令的结果</returns>
        protected override ReturnValueBitsT Invoke(ICommandInvoke task, ParametersBitsT parameters)
        {
            // The lock serialises all calls on this command instance and guards the Dictionary
            // inside the cache, which has no locking of its own.
            lock (_cache)
            {
                var pointerCode = task.Header.点菜机机号;
                var 流水号 = Get流水号(parameters);
                {
                    //是否可以从缓存获得正确的数据，如果能则提前返回
                    var result = _cache.Get(pointerCode, 流水号);
                    // A hit means the same device resent the same 流水号 within 13 seconds; the
                    // earlier result is returned and nothing reaches the server.
                    if (result != null) return result;
                }

                using (var reader = task.ExcuteWithResult(this, parameters, Begin))
                {
                    // The reply always starts with two booleans: success first, then the Waitting
                    // flag. Both must be read before anything else.
                    var isOk = GetOneBoolean(reader);
                    Waitting = GetOneBoolean(reader);
                    // On failure the rest of the reply is the error message. The cache is left
                    // untouched, so a retry goes to the server.
                    if (isOk == false) throw new RespondErrorException(GetAll(reader));

                    var returnValue= GetResult(reader);
                    // Overwrites this device's single entry: only the latest 流水号 per device is
                    // remembered.
                    _cache.Set(pointerCode, 流水号, returnValue);
                    return returnValue;
                }
            }
        }

        /// <summary>
        /// By default sends just the single converted header row; subclasses with detail rows
        /// override this.
        /// </summary>
        protected virtual void Begin(ParametersBitsT parameter, TextWriter writer)
        {
            Parse(Convert(parameter), writer);
        }

        private readonly Cache _cache = new Cache();

        /// <summary>
        /// One entry per device code, each holding only the most recent 流水号, result and store time.
        /// </summary>
        private class Cache
        {
            public ReturnValueBitsT Get(Code identifier, Code 流水号)
            {
                //首先检查key是否处于可用状态，然后才允许缓存返回数据
                if (_mapping.ContainsKey(identifier))
                {
                    var item = _mapping[identifier];
                    if (item.Check(流水号)) return item.Content;
                }
                // ReturnValueBitsT is a reference type, so this is null and Invoke treats it as a
                // miss.
                return default(ReturnValueBitsT);
            }

            public void Set(Code identifier, Code 流水号, ReturnValueBitsT item)
            {
                // The entry is created on a device's first success and then reused for later ones.
                if (!_mapping.ContainsKey(identifier)) _mapping.Add(identifier, new Item());
                _mapping[identifier].Set(流水号, item);
            }

            private readonly Dictionary<Code, Item> _mapping = new Dictionary<Code, Item>();

            /// <summary>
            /// 用于做定时器的语义化封装，同时提供13秒的有效期
            /// </summary>
            private class Item
            {
                /// <summary>
                /// Validity window of 13 seconds.
                /// </summary>
                private static readonly TimeSpan _Interval = new TimeSpan(0, 0, 13);

                private Code _code;
                private DateTime _time;
                public ReturnValueBitsT Content { get; private set; }

                public void Set(Code 流水号, ReturnValueBitsT hint)
                {
                    Content = hint;
                    _code = 流水号;
                    _time = DateTime.Now;
                }

                public bool Check(Code 流水号)
                {
                    // Both conditions must hold. A result stored 12 seconds ago with the same 流水号
                    // text is a hit. The same 流水号 after 13 seconds, or any other 流水号, is a miss.
                    return 流水号.Text == _code.Text && DateTime.Now - _time < _Interval;
                }
            }

        }
    }
}
