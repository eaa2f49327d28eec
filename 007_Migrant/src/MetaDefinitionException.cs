/*
 * Abstract base for exceptions about wrong attribute definitions; subclasses supply the message.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 属性定义错误
    /// </summary>
    public abstract class MetaDefinitionException : Exception
    {
        protected MetaDefinitionException(string message)
            : base(message) { }
    }
}
