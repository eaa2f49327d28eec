/*
 * Runs a login exchange through the Task base. Excute hands PostRequest and ProcessResult to the
 * base's Excute, which holds the busy state and waits for completion. PostRequest writes the
 * request as one fixed-length record to a text file under the root path, then sends message code
 * 10. Once the wait ends, ProcessResult reads a login result back from the same file and keeps it
 * in _logedin, which Out clears.
 */
using System.IO;

namespace Migrant
{
    /// <summary>
    /// 登录
    /// </summary>
    public class Authentication : Task
    {
        /// <summary>
        /// 相对路径文件
        /// </summary>
        private const string Path = @"TXT\DL.TXT";
        /// <summary>
        /// 是否已经登录
        /// </summary>
        private bool _logedin;

        /// <summary>
        /// 构造登录器有必要提供发送者
        /// </summary>
        /// <param name="sender">发送者</param>
        public Authentication(ISend sender)
            // 登录管理器
            : base(sender, "登录")
        {
        }
        /// <summary>
        /// 退出
        /// </summary>
        public void Out()
        {
            _logedin = false;
        }
        /// <summary>
        /// 运行登录
        /// </summary>
        /// <param name="request">请求信息</param>
        /// <returns>请求是否成功</returns>
        public bool Excute(登录请求 request)
        {
            return Excute(request, PostRequest, ProcessResult);
        }
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="parameter">请求信息</param>
        protected void PostRequest(登录请求 parameter)
        {
            // A second login while the flag is set is refused before anything is written or sent.
            if (_logedin) throw new TaskStateException("已经登录!");
            // Passing false for append overwrites the file, so it holds only this one request.
            using (var stream = new StreamWriter(Tools.AppendRootPath(Path), false, Constants.DefaultEncoding))
                Parser<登录请求>.FixedLength.Write(stream, new[] { parameter });
            PostMessage(10); // 发送登录命令
        }
        /// <summary>
        /// 处理登录信息返回结果
        /// </summary>
        protected bool ProcessResult()
        {
            using (var stream = new StreamReader(Tools.AppendRootPath(Path), Constants.DefaultEncoding))
            {
                // The parsed result is cast to bool, so a failed login also clears the flag.
                _logedin = (bool)Parser<登录结果>.FixedLength.ReadOne(stream);
                return _logedin;
            }
        }
    }
}
