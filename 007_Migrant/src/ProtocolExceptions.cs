/*
 * Exception types for conversion between bytes and objects, for data and command definitions, for
 * writes to the ordering terminal, for failed server replies, for task states and for text lines
 * and properties written as text. Every constructor except InnerErrorException's is internal, so
 * code outside this assembly can catch these types but cannot create or subclass them. Most of
 * them build their message from a fixed template around the name, type or property involved.
 * ResolveException gathers many errors into one exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Migrant
{
    /// <summary>
    /// 字节与对象相互转换时发生的错误
    /// </summary>
    public class ConvertBytesException : Exception
    {
        internal ConvertBytesException(string message)
            : base(message)
        {
        }

        internal ConvertBytesException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }

    /// <summary>
    /// 系统数据的定义错误
    /// </summary>
    public class DataDefinitionException : MetaDefinitionException
    {
        /// <summary>
        /// The data name goes before the detail: name "X" and message "Y" give "数据X的定义错误:Y".
        /// </summary>
        internal DataDefinitionException(string name, string message)
            : base(string.Format("数据{0}的定义错误:{1}", name, message))
        {
        }
    }

    /// <summary>
    /// 命令参数或返回值的类型定义错误
    /// </summary>
    public class CommandReturnValueDefinitionException : MetaDefinitionException
    {
        /// <summary>
        /// The type is formatted through its ToString, so the message shows the namespace-qualified
        /// type name.
        /// </summary>
        internal CommandReturnValueDefinitionException(Type type, string message)
            : base(string.Format("类型{0}的定义错误:{1}", type, message))
        {
        }
    }

    /// <summary>
    /// 向点菜宝写入数据时发生的错误
    /// </summary>
    public class DataWriteException : Exception
    {
        internal DataWriteException(string name, string message)
            : base(string.Format("写入数据:{0}时发生错误:{1}", name, message))
        {
        }
    }

    /// <summary>
    /// 汇总多个定义错误
    /// </summary>
    public class ResolveException : Exception
    {
        /// <summary>
        /// The messages are joined one per line, so errors "A" and "B" give "A", a newline, then
        /// "B". The sequence is read twice, once here for the message and again in the body for
        /// Exceptions. A null sequence or a null element throws before the exception object exists.
        /// </summary>
        internal ResolveException(IEnumerable<Exception> exceptions)
            : base(string.Join(Environment.NewLine, new List<Exception>(exceptions).ConvertAll(ex => ex.Message).ToArray()))
        {
            Exceptions = new List<Exception>(exceptions);
        }

        /// <summary>
        /// Holds its own list copied from the argument; only this class can replace it, though
        /// callers can still change its contents.
        /// </summary>
        public List<Exception> Exceptions { get; private set; }
    }

    /// <summary>
    /// 接口程序的内部错误
    /// </summary>
    public class InnerErrorException : Exception
    {
        public InnerErrorException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 服务器应答为失败,消息为服务器的提示
    /// </summary>
    public class RespondErrorException : Exception
    {
        internal RespondErrorException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 任务的状态不允许当前的操作
    /// </summary>
    public class TaskStateException : Exception
    {
        internal TaskStateException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 任务到达了不可能的状态
    /// </summary>
    public class TaskStateImpossibleException : Exception
    {
        internal TaskStateImpossibleException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 文本行的长度不正确
    /// </summary>
    public class TextLengthException : ReadTextException
    {
        internal TextLengthException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 将对象的属性写为文本时发生的错误
    /// </summary>
    public class ParseObjece2TextException : ParseTextException
    {
        /// <summary>
        /// Only the short name of the declaring type is used. The value goes through string.Format,
        /// so a null value leaves that slot empty rather than throwing.
        /// </summary>
        internal ParseObjece2TextException(object value, PropertyInfo property, string message)
            : base(string.Format("将{0}的属性{1}.{2}写为文本时发生错误:{3}", value, property.DeclaringType.Name, property.Name, message))
        {
        }

        internal ParseObjece2TextException(object value, PropertyInfo property, string message, Exception exception)
            : base(string.Format("将{0}的属性{1}.{2}写为文本时发生错误:{3}", value, property.DeclaringType.Name, property.Name, message), exception)
        {
        }
    }
}
