using System;
using System.Data.SqlClient;

namespace iMenuOemLib
{
    public class Base
    {
        /// <span class="code-SummaryComment"><summary></span>
        /// 数据库连接字符串
        /// <span class="code-SummaryComment"></summary></span>
        public string ConnectString { get; set; }

        private Exception lastError;
        /// <span class="code-SummaryComment"><summary></span>
        /// 错误信息
        /// <span class="code-SummaryComment"></summary></span>
        public string ErrorMessage { get; set; }

        /// <span class="code-SummaryComment"><summary></span>
        /// 构造函数
        /// <span class="code-SummaryComment"></summary></span>
        public Base() { }

        /// <span class="code-SummaryComment"><summary></span>
        /// 构造函数
        /// <span class="code-SummaryComment"></summary></span>
        /// <span class="code-SummaryComment"><param name="connectString"></span>数据库连接字符串<span class="code-SummaryComment"></param></span>
        public Base(string connectString) { ConnectString = connectString; }

        /// <span class="code-SummaryComment"><summary></span>
        /// 记录错误信息
        /// <span class="code-SummaryComment"></summary></span>
        public void SetError(string msg, Exception ex)
        {
            // Kept privately only; callers see ErrorMessage alone.
            lastError = ex;
            // Only an exactly empty msg falls back to the exception text; a null msg is stored as
            // null, and a null ex with an empty msg throws.
            if (msg == "")
                ErrorMessage = ex.Message;
            else
                ErrorMessage = msg;
        }

        /// <summary>
        /// Sets the message without touching lastError, so an earlier exception remains recorded.
        /// </summary>
        public void SetError(string ex)
        {
            ErrorMessage = ex;
        }
    }
}
