/*
 * Defines the exception raised when text fails to convert, plus a subclass for faults in a parser
 * definition. Both can only be constructed inside this assembly.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 转换时发生的异常
    /// </summary>
    public class ParseTextException : Exception
    {
        internal ParseTextException(String message)
            : base(message)
        {
        }
        internal ParseTextException(String message, Exception exception)
            : base(message, exception)
        {
        }
    }
    /// <summary>
    /// 解析定义的异常
    /// </summary>
    public class ParserDefinitionException : ParseTextException
    {
        internal ParserDefinitionException(String message)
            : base(message)
        {
        }
    }
}
