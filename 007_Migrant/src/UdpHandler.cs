using System;
using System.Net.Sockets;
using System.Net;
using log4net;

namespace Migrant
{
    /// <summary>
    /// UDP 处理器。<seealso cref="http://msdn.microsoft.com/zh-cn/library/38d7ed98.aspx"/>
    /// <para>采用异步方式而非while循环的方式来控制接收</para>
    /// </summary>
    public abstract class UdpHandler : IDisposable
    {
        /// <summary>
        /// Logger shared by all handler subclasses under the UdpHandler name.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(typeof(UdpHandler));

        private readonly object _theLock = new object();
        /// <summary>
        /// 大容量接收 32M
        /// </summary>
        private const int ReceiveBufferSize = 0x2000000;
        /// <summary>
        /// 大容量发送 32M
        /// </summary>
        private const int SendBufferSize = 0x2000000;
        /// <summary>
        /// UDP客户端
        /// </summary>
        private readonly UdpClient _client;
        /// <summary>
        /// 接收时的远程终端
        /// </summary>
        private IPEndPoint _remoteEndPoint;
        /// <summary>
        /// 用异步的方式获得数据的回调
        /// </summary>
        private readonly AsyncCallback _endReceive;
        /// <summary>
        /// 异步方式下所用的状态对象
        /// </summary>
        private static readonly object _State = new object();
        /// <summary>
        /// 用异步的方式发送的回调
        /// </summary>
        private readonly AsyncCallback _endSend;

        /// <summary>
        /// 监听到客户端连接时的具体处理逻辑
        /// <para>具体实现类是否需要地回复客户端，由该方法决定</para>
        /// </summary>
        /// <param name="bytes">客户端传递来的数据</param>
        protected abstract void Receive(Byte[] bytes);

        /// <summary>
        /// 构造传入端口的终端
        /// </summary>
        /// <param name="port">服务器监听端口</param>
        /// <param name="targetPort">该终端的工呼端口</param>
        protected UdpHandler(int port, int targetPort)
        {
            // Delegates are created once and reused for every Begin call, so no new delegate is
            // made per packet.
            _endReceive = EndReceive;
            _endSend = EndSend;

            // Binds the local port here; construction throws a SocketException if the port is
            // already in use.
            _client = new UdpClient(port);
            var handle = _client.Client;
            // 32 MiB buffers (0x2000000 bytes) leave room for bursts of datagrams between receive
            // callbacks.
            handle.ReceiveBufferSize = ReceiveBufferSize;
            handle.SendBufferSize = SendBufferSize;
            Port = port;
            // Replies always go to the loopback address at targetPort, so the peer must run on the
            // same machine.
            Target = new IPEndPoint(IPAddress.Parse("127.0.0.1"), targetPort);
        }
        #region IUdpHandler成员
        /// <summary>
        /// Listening @ Port 端口
        /// </summary>
        /// <returns>监听信息</returns>
        public override string ToString()
        {
            return String.Format("Listening @ {0} !", Port);
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="endPoint">目标</param>
        /// <param name="data">数据</param>
        public void Send(IPEndPoint endPoint, Byte[] data)
        {
            lock (_theLock)
            {
                // Only starts the send; EndSend finishes it on a thread pool thread, outside the
                // lock.
                _client.BeginSend(data, data.Length, endPoint, _endSend, _State);
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            lock (_theLock)
            {
                _client.Close();
            }
        }
        /// <summary>
        /// 开始监听端口返回的数据
        /// </summary>
        public void Start()
        {
            lock (_theLock)
            {
                // Call once; EndReceive re-arms the receive after each datagram, so a second Start
                // would leave two receives pending.
                _client.BeginReceive(_endReceive, _State);
                _log.InfoFormat("Listen udp on {0}", _client.Client.LocalEndPoint);
            }
        }
        #endregion
        #region IUdpHandler 属性
        /// <summary>
        /// 监听端口的端口号
        /// </summary>
        public Int32 LocalPort { get { return ((IPEndPoint)_client.Client.LocalEndPoint).Port; } }
        /// <summary>
        /// 监听端口号
        /// </summary>
        protected Int32 Port { get; private set; }
        /// <summary>
        /// 响应该终端的终端
        /// </summary>
        protected IPEndPoint Target { get; private set; }
        #endregion
        #region IUdpHandler 私有方法
        /// <summary>
        /// 用异步的方式获得接收数据
        /// </summary>
        /// <param name="ar">超时等信息</param>
        private void EndReceive(IAsyncResult ar)
        {
            // Receive runs inside the lock, so Send called from a subclass handler re-enters the
            // same lock on this thread, which the lock allows.
            lock (_theLock)
            {
                try
                {
                    // _remoteEndPoint is overwritten with each datagram's sender.
                    var bytes = _client.EndReceive(ar, ref _remoteEndPoint);
                    Receive(bytes);
                    // Re-arming comes after Receive; an exception from Receive or EndReceive is
                    // re-armed in the catch below, while Close ends up there and stops listening.
                    _client.BeginReceive(_endReceive, _State);
                }
                catch (Exception exception)
                {
                    _log.InfoFormat("Listen udp error : {0}", exception.Message);
                    // 具体异常处理 由外部或具体逻辑处理决定
                    if (!(exception is ObjectDisposedException))
                    {
                        try
                        {
                            _client.BeginReceive(_endReceive, _State);
                        }
                        catch (Exception rearmException)
                        {
                            _log.InfoFormat("Listen udp error : {0}", rearmException.Message);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 用异步的方式结束发送
        /// </summary>
        /// <param name="result">状态信息</param>
        private void EndSend(IAsyncResult result)
        {
            try
            {
                _client.EndSend(result);
            }
            catch (Exception exception)
            {
                _log.InfoFormat("Send udp error : {0}", exception.Message);
            }
        }
        #endregion
    }
}
