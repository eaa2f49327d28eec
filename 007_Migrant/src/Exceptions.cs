/*
 * Declares the program's own exception types. Their constructors are internal, so only this
 * assembly can raise them.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// Inside namespace Migrant, the bare name FormatException binds to this class before
    /// System.FormatException.
    /// </summary>
    public class FormatException : Exception
    {
        internal FormatException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Abstract, so it can only be thrown through a subclass such as TextLinesException.
    /// </summary>
    public abstract class ReadTextException : ParseTextException
    {
        protected internal ReadTextException(string message)
            : base(message)
        {
        }
    }

    public class TextLinesException : ReadTextException
    {
        /// <summary>
        /// Builds its message from the counts. For expected 1 and actual 3, the message reports 1
        /// and 3.
        /// </summary>
        internal TextLinesException(int expected, int actual)
            : base(string.Format("能且只能返回{0}个结果,实际为{1}个!", expected, actual))
        {
        }
    }
}
