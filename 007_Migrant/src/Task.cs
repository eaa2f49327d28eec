/*
 * Runs one request-and-wait task at a time. Excute marks the task busy by setting EndTime ten
 * seconds ahead and calls the supplied send step. It then polls under _theLock until another
 * thread calls End or TryEnd to set Result, or until the deadline passes. The finally block clears
 * EndTime and Result on every exit, so the task returns to idle whether it succeeded, timed out or
 * threw. All shared state is read and written under the same lock.
 */
using System;
using System.Threading;

namespace Migrant
{
    /// <summary>
    /// 任务基类
    /// <para>可以通过继承进一步定义一般用途的任务：如，登录、网络、UDP、发短信等</para>
    /// <para>将网络任务在内的所有任务统一起来。简化登录的处理过程</para>
    /// </summary>
    public class Task
    {
        /// <summary>
        /// 发送者
        /// </summary>
        private readonly ISend _sender;
        /// <summary>
        /// 任务等待时间
        /// </summary>
        protected static readonly TimeSpan _WaittingSpan = new TimeSpan(0, 0, 0, 10);// 任务超时时间
        /// <summary>
        /// 线程访问（threading）同步封锁的方式。目的是序列化对象
        /// <seealso cref="http://msdn.microsoft.com/zh-cn/library/c5kehkcz(v=VS.100).aspx"/>
        /// </summary>
        private readonly object _theLock = new object();
        /// <summary>
        /// 任务结束时间。用于判断等待任务是否完成，控制超时
        /// </summary>
        protected DateTime? EndTime { get; set; }
        /// <summary>
        /// 结果
        /// </summary>
        protected bool Result { get; set; }
        /// <summary>
        /// Exposes the same lock so derived tasks can coordinate with End, TryEnd and Excute.
        /// </summary>
        protected object TheLock { get { return _theLock; } }
        /// <summary>
        /// 创建任务
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="name">任务名称</param>
        public Task(ISend sender, string name)
        {
            _sender = sender;
            Name = name;
        }
        /// <summary>
        /// 名称
        /// </summary>
        protected string Name { get; private set; }
        /// <summary>
        /// 发送指定的错误码
        /// </summary>
        /// <param name="code">错误码</param>
        public void PostMessage(int code)
        {
            // Passes the code to the sender given at construction; a null sender fails here, not
            // in the constructor.
            _sender.Send(code);
        }
        /// <summary>
        /// 将等待任务处理完成（成功）的方式
        /// </summary>
        public void End()
        {
            lock (_theLock)
            {
                // End marks success only while a task is waiting. With no task running the call is
                // ignored, so a stray completion cannot preset Result for the next Excute.
                if (EndTime != null) Result = true;
            }
        }
        /// <summary>
        /// 尝试将等待的任务处理完成（成功）但当等待的任务不存在或不是该类的任务时
        /// </summary>
        /// <example><![CDATA[if(!Task.TryEnd()) throw new TaskStateImpossibleException("静态报告错误!")]]></example>
        public bool TryEnd()
        {
            lock (_theLock)
            {
                // The return value tells the caller whether there was a waiting task to complete.
                if (EndTime == null) return false;
                Result = true;
                return true;
            }
        }
        /// <summary>
        /// 执行任务方式
        /// </summary>
        /// <typeparam name="ParametersT">根据派生类的特点定义任务传入需要的参数</typeparam>
        /// <typeparam name="ResultT">根据派生类的特点定义任务返回的结果</typeparam>
        /// <param name="parameter">任务参数</param>
        /// <param name="processParameter">任务参数预处理方式。如，代理类将包含该方法</param>
        /// <param name="processResult">任务响应处理结果。如，代理类将包含该方法</param>
        /// <returns>任务结果</returns>
        /// <exception cref="TaskStateException">该方法在任务进行时抛出的异常</exception>
        /// <exception cref="TimeoutException">最长等待_WaittingSpan时间</exception>
        protected internal ResultT Excute<ParametersT, ResultT>(ParametersT parameter, Action<ParametersT> processParameter, Func<ResultT> processResult)
        {
            // Checking and setting EndTime under one lock means two concurrent calls cannot both
            // start; the second gets TaskStateException. That throw comes before the try, so the
            // finally does not reset the running task.
            lock (_theLock)
            {
                // 当前任务状态下处理时，如抛出异常
                if (EndTime != null) throw new TaskStateException(String.Format("正在进行{0}!", Name));

                // 任务计时开始
                EndTime = DateTime.Now + _WaittingSpan;
            }
            try // 当Result为false时，避免修改ResultT处理结果带来的风险
            {
                // 发送任务命令
                processParameter(parameter);

                // Success is tested before the deadline in each pass, so a result seen in the same
                // pass as the timeout still wins. Sleeping for TimeSpan.Zero only gives up the
                // time slice, so this loop keeps polling rather than blocking.
                while (InWaitting) // 通过查询状态来获得响应
                {
                    // processResult runs while the lock is held, so it must not wait for End or
                    // TryEnd from another thread.
                    lock (_theLock)
                    {
                        // 完成任务
                        if (Result) return processResult();

                        // 是否超时。在超过等待时间后任务才超时。成功优于超时
                        if ((DateTime)EndTime < DateTime.Now) throw new InnerErrorException(String.Format("{0}超时!", Name));
                    }
                    // 将当前线程置于挂起状态，直到这个线程被调度为止
                    Thread.Sleep(TimeSpan.Zero);
                }
                // This is reached only if EndTime becomes null while waiting; this class itself
                // clears it only in the finally below.
                throw new TaskStateImpossibleException(String.Format("{0} ?", Name));
            }
            finally
            {
                // 任务计时结束
                lock (_theLock)
                {
                    // Resetting Result as well keeps this run's completion from making the next
                    // Excute return at once.
                    EndTime = null;
                    // 处理结果:失败和超时等后肯定结束任务
                    Result = false;
                }
            }
        }
        /// <summary>
        /// 通过等待时间是否为空来判断是否在等待状态
        /// </summary>
        protected bool InWaitting
        {
            get
            {
                lock (_theLock)
                {
                    // Busy means EndTime is set, which holds from the start of Excute until its
                    // finally runs.
                    return EndTime != null;
                }
            }
        }
    }
}
