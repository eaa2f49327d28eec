/*
 * Indexes the command parsers of a Block both by numeric code and by name, so callers can look one
 * up either way. The indexers use Dictionary lookups and throw KeyNotFoundException for unknown
 * keys, so Contains should be checked first.
 */
namespace Migrant
{
    using System;
    using System.Collections.Generic;
    using Migrant.Blocks;
    using Migrant;


    /// <summary>
    /// 表示点菜宝型号下所有命令的集合
    /// </summary>
    public class Commands : ICommand
    {
        private readonly Dictionary<Int32, ICommandParser> _code2Commands = new Dictionary<Int32, ICommandParser>(64);
        private readonly Dictionary<String, ICommandParser> _name2Commands = new Dictionary<String, ICommandParser>(64);

        /// <summary>
        /// 初始化一个点菜宝的命令集合
        /// </summary>
        /// <param name="block"></param>
        public Commands(Block block)
        {
            // Both maps are filled in the same loop, so they hold the same set of parsers.
            foreach (var item in block.CommandItems)
            {
                // Dictionary.Add throws ArgumentException on a duplicate key, so two items sharing
                // a BitsCode or a Name make construction fail.
                _code2Commands.Add((Int32)item.BitsCode, item);

                _name2Commands.Add(item.Name, item);
            }
        }


        /// <summary>
        /// 检查指定的编号的命令是否存在
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Boolean Contains(Byte code)
        {
            return _code2Commands.ContainsKey((Int32)code);
        }
        /// <summary>
        /// The byte is widened to Int32 to match the key type used when the map was filled.
        /// </summary>
        public ICommandParser this[Byte code]
        {
            get { return _code2Commands[(Int32)code]; }
        }


        /// <summary>
        /// 检查指定的命令编码定义是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Boolean Contains(String name)
        {
            return _name2Commands.ContainsKey(name);
        }

        public ICommandParser this[String name]
        {
            get { return _name2Commands[name]; }
        }
    }
}
