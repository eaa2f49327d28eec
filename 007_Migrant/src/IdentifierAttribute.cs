using System;

namespace Migrant
{
    /// <summary>
    /// 消息的标识，当消息本身携带了来自服务器端的标识后，客户端的封包试图查找成员定义之外同样的标识
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class IdentifierAttribute : Attribute { }
}
