using System;

namespace Migrant
{
    /// <summary>
    /// 表示解析文本到对象中时产生的错误
    /// </summary>
    public class ParseText2ObjeceException : ParseTextException
    {
        /// <summary>
        /// 初始化当前实例并指定文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="filedText"></param>
        /// <param name="property"></param>
        /// <param name="message"></param>
        internal ParseText2ObjeceException(string text, string filedText, System.Reflection.PropertyInfo property, string message)
            : base(string.Format("将文本\"{0}\"中字符串\"{1}\"解析成属性{2}.{3}时发生错误:{4}", text, filedText, property.DeclaringType.Name, property.Name, message))
        {

        }




        /// <summary>
        /// 初始化当前实例并指定文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="filedText"></param>
        /// <param name="property"></param>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        internal ParseText2ObjeceException(string text, string filedText, System.Reflection.PropertyInfo property, string message, Exception exception)
            : base(string.Format("将文本\"{0}\"中字符串\"{1}\"解析成属性{2}.{3}时发生错误:{4}", text, filedText, property.DeclaringType.Name, property.Name, message), exception)
        {

        }
    }

}
