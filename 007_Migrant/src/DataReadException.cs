/*
 * Exception for failures while reading a named data item; both constructors put the name into the
 * message, and the second keeps the cause as inner exception.
 */
using System;

namespace Migrant
{ 
    /// <summary>
    /// 当读取数据取出错时
    /// </summary>
    public class DataReadException : Exception
    {
        internal DataReadException(string name, string message) :
            base(string.Format("读取数据:{0}时发生错误:{1}", name, message))
        {
        }

        internal DataReadException(string name, Exception excetpion) :
            base(string.Format("读取数据:{0}时发生错误:{1}", name, excetpion.Message), excetpion)
        {
        }
    }
}
