/*
 * Defines two plain data holders for port communication. ReturnBytes carries a raw reply as an
 * address, data bytes and a length. CommandResult carries what a handler in the chain of
 * responsibility returns.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 返回的裸数据
    /// </summary>
    public class ReturnBytes
    {
        //0
        private Code _Address;
        //1~n
        private byte[] _Data;
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        public Code Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        /// <summary>
        /// Length is set on its own; nothing here keeps it in step with Data.Length.
        /// </summary>
        private int _Length;
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
    }
    /// <summary>
    /// 责任链返回对象
    /// </summary>
    public class CommandResult
    {
        public Code Address;
        /// <summary>
        /// Code stays null until a handler sets it, while HasError and Watting start out false.
        /// </summary>
        public Nullable<Int32> Code;
        /// <summary>
        /// 指示是否出现错误
        /// </summary>
        public bool HasError = false;
        public bool Watting = false;
        /// <summary>
        /// 命令的参数
        /// </summary>
        public object Parameters;
        /// <summary>
        /// 命令请求的结果
        /// </summary>
        public object Result;


    }


 
}
