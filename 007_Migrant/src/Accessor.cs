/*
 * Runs a serial-port conversation with a remote unit on a background thread and, on demand, pauses
 * it to push a download. Start opens the port and launches Loop, which holds _lockListener for
 * each pass. In each pass it either sends a link request, or, once linked, handles a pop reply and
 * then one incoming frame, idle or command; command frames go through ICommand parsers to
 * ICommandInvoke and are answered by Respond. Every frame read is found by scanning for a fixed
 * four-byte header, then read as an eight-byte head plus the rest of the package and checked
 * before use. Access takes the same lock, so the listener waits while begin, item writes and end
 * are sent; most results and faults are reported through events and IDownloadRaiser rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using log4net;
using Migrant.BitsConverter.Converters;
using Migrant.Blocks;

namespace Migrant
{
    /// <summary>
    /// One instance owns one serial port and one listener thread; its link state (_isLinked,
    /// _successed, _popErrorNumber, _monitorNumber) is changed from Loop and Stop, both under
    /// _lockListener.
    /// </summary>
    public class Accessor : IAccessing, IDataHandling, IDataSwitch
    {
        /// <summary>
        /// Never null (a null argument becomes an empty string); written into StaticData at the
        /// start of every Access.
        /// </summary>
        private readonly string _酒店名称;
        private readonly ICommandInvoke _invoker;
        private readonly IDownloadRaiser _raiser;
        private readonly IDownloadSwitch _downloadSwitch;
        /// <summary>
        /// Serializes each Loop pass with Start, Stop and Access; Loop releases it between passes,
        /// so Access can take it and hold off the listener for a whole download.
        /// </summary>
        private readonly object _lockListener = new object();
        /// <summary>
        /// Last port-open state that was reported through OnPortStateChanged, so Loop raises the
        /// event only on a change.
        /// </summary>
        private bool _openRecord;
        /// <summary>
        /// Its length sizes both the link request and the port read timeout.
        /// </summary>
        private readonly byte[] _codes;
        private readonly ICommand _commands;
        private readonly SerialPortAccessor _accessor;
        private readonly byte _cannelNumber;
        private readonly byte _systemNumber;
        private readonly byte _power;
        /// <summary>
        /// Taken from the link reply and then required by Check567 and Excute on later frames; it
        /// keeps its value after a de-link until the next successful Link.
        /// </summary>
        private byte _monitorNumber;
        private Thread _thread;
        private static readonly ILog _Log = LogManager.GetLogger("Accessor");
        private static readonly ILog _LogUnknown = LogManager.GetLogger("Accessor_Unknown");
        /// <summary>
        /// Fourteen zero bytes sent with label 0x82; static and never filled here, so every
        /// instance sends the same body.
        /// </summary>
        private static readonly byte[] _WriteRequestPop = new byte[14];
        /// <summary>
        /// True only after an Excute in the current pass succeeded; the next Pop then skips writing
        /// its request, and Pop and Link both reset it to false.
        /// </summary>
        private bool _successed;
        /// <summary>
        /// Picks the loop branch: false sends link requests, true runs Pop and TryExcute. Set by a
        /// successful Link, cleared by TryDeLink and Stop.
        /// </summary>
        private bool _isLinked;
        /// <summary>
        /// Consecutive failure count used by TryDeLink; a successful Pop resets it to zero.
        /// </summary>
        private int _popErrorNumber;
        /// <summary>
        /// Shared by both Read overloads and by Respond; starts at 2048 bytes and is asked for far
        /// larger sizes by Respond.
        /// </summary>
        private readonly BufferWraper _bufferWraper = new BufferWraper(2048);
        /// <summary>
        /// Converter Respond uses whenever no parser converter was reached, so error texts are
        /// encoded by it.
        /// </summary>
        private static readonly IObject2BitsConvert _ErrorHintConverter = new ReturnStringConverter();
        /// <summary>
        /// Sequence GetHeader waits for before every frame that is read.
        /// </summary>
        private readonly byte[] _bytes4Header = new byte[] { 0xc7, 0xa7, 0xc6, 0xd5 };
        private byte _com;
        private string _portName;

        /// <summary>
        /// Only configures the port; Start opens it. InAccessing starts true so Access is allowed
        /// until someone clears it.
        /// </summary>
        public Accessor(string 酒店名称, AccessorMeta meta, ICommandInvoke invoker, Block block, IDownloadRaiser raiser, IDownloadSwitch downloadSwitch)
        {
            _酒店名称 = 酒店名称 ?? string.Empty;
            _cannelNumber = meta.CannelNumber;
            _systemNumber = meta.SystemNumber;
            _power = meta.Power;
            Com = meta.Com;
            PortName = meta.PortName;
            // Copies the codes so later changes to the source sequence do not reach this instance.
            var bytes = new List<byte>(meta.Codes4PDA);
            _codes = bytes.ToArray();
            _invoker = invoker;
            _raiser = raiser;
            _downloadSwitch = downloadSwitch;
            _commands = new Commands(block);
            // Read timeout grows with the code count: 500 ms per code plus 3000 ms, so four codes
            // give 5000 ms.
            var timeOut = _codes.Length * 500 + 3000;
            var port = new System.IO.Ports.SerialPort { PortName = meta.PortName, BaudRate = block.BaudRate, ReadTimeout = timeOut, WriteTimeout = 3000 };
            _accessor = new SerialPortAccessor(port);
            InAccessing = true;
        }

        public byte Com
        {
            get { return _com; }
            private set { _com = value; }
        }

        public string PortName
        {
            get { return _portName; }
            private set { _portName = value; }
        }

        public IEnumerable<byte> Codes
        {
            get { return _codes; }
        }

        /// <summary>
        /// Joins Com and PortName with a colon; Com 3 on port COM3 gives "3:COM3".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", Com, PortName);
        }

        public SerialPortAccessor SerialPortAccessor
        {
            get { return _accessor; }
        }

        /// <summary>
        /// A second call without Stop throws. An open failure is only logged: the thread starts
        /// anyway and Loop keeps retrying the open, reporting the change once it succeeds.
        /// </summary>
        public void Start()
        {
            lock (_lockListener)
            {
                if (_thread != null) throw new InvalidOperationException("CommandListener的状态必须是State.Invalid");
                try
                {
                    _accessor.Open();
                }
                catch (Exception ex)
                {
                    _Log.Info(ex.Message);
                }
                // Records and reports the starting state so Loop raises OnPortStateChanged only on
                // later changes.
                _openRecord = _accessor.IsOpen;
                RaisePortStateChanged(_openRecord);
                _thread = new Thread(Loop);
                _thread.Start();
            }
        }

        /// <summary>
        /// Each pass does one protocol step under the lock: with the port open it clears pending
        /// output, then runs Pop plus one TryExcute when linked or one Link attempt when not, then
        /// drops leftover input; with the port closed it counts a failure toward de-linking and
        /// retries the open.
        /// </summary>
        private void Loop(object state)
        {
            while (true)
            {
                // No pause between passes unless reopening failed, then one second.
                var sleep = TimeSpan.Zero;
                try
                {
                    lock (_lockListener)
                    {
                        if (_accessor.IsOpen)
                        {
                            DiscardOutBuffer();
                            if (_isLinked)
                            {
                                Pop();
                                TryExcute();
                            }
                            else
                            {
                                Link();
                                // Whether Link succeeded or not, the first Pop afterwards must
                                // send its request.
                                _successed = false;
                            }
                            // Drops bytes left from this pass so the next header search starts on
                            // new input.
                            DiscardInBuffer();
                        }
                        else
                        {
                            // Counts toward the eleven failures TryDeLink needs before dropping
                            // the link.
                            TryDeLink();
                            try
                            {
                                _accessor.Open();
                            }
                            catch (Exception ex)
                            {
                                sleep = TimeSpan.FromSeconds(1);
                                _Log.Info(ex.Message);
                            }
                        }
                        // Compared with the last reported state so each loss and each reconnect
                        // raises the event once.
                        var flag = _accessor.IsOpen;
                        if (_openRecord != flag) RaisePortStateChanged(flag);
                        _openRecord = flag;
                    }
                }
                catch (System.IO.IOException ex)
                {
                    _Log.Info(ex.Message);
                }
                catch (UnauthorizedAccessException ex)
                {
                    _Log.Info(ex.Message);
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    _LogUnknown.Error(ex.ToString());
                }
                // Sleeps outside the lock so Access and Stop can take it between passes; an abort
                // caught above is rethrown by the runtime at the end of its catch block, so the
                // loop ends there.
                Thread.Sleep(sleep);
            }
        }

        /// <summary>
        /// Throws if Start has not run. Aborts the listener, closes the port and clears the link,
        /// so a following Start must link again; the port state is reported whether or not it
        /// changed.
        /// </summary>
        public void Stop()
        {
            lock (_lockListener)
            {
                if (_thread == null) throw new InvalidOperationException("CommandListener的状态不能是State.Invalid");
                try
                {
                    if (_thread != null)
                    {
                        _thread.Abort();
                        _thread = null;
                    }
                }
                catch (Exception ex)
                {
                    _Log.Info(ex.Message);
                }
                try
                {
                    if (_accessor.IsOpen) _accessor.Close();
                }
                catch (Exception ex)
                {
                    _Log.Info(ex.Message);
                }
                _isLinked = false;
                _openRecord = _accessor.IsOpen;
                RaisePortStateChanged(_openRecord);
            }
        }

        /// <summary>
        /// Builds the accessor for one StaticData property from its AddressAttribute range and
        /// ItemAttribute converter; a property typed exactly as System.Array, or one without
        /// ItemAttribute, is rejected with DataDefinitionException naming the property.
        /// </summary>
        private static BusinessDataAccessor CreateAccessor(PropertyInfo property)
        {
            MemberInfo member = property;
            var type = property.PropertyType;
            var name = property.Name;
            var addressAttribute = Tools.GetAttribute<AddressAttribute>(member);
            if (Constants.ArrayType.Equals(type)) throw new DataDefinitionException(name, "不能解析类型System.Array");
            var itemAttribute = Tools.GetAttribute<ItemAttribute>(member);
            if (itemAttribute == null) throw new DataDefinitionException(name, "必须添加ItemAttribute特性");
            return new BusinessDataAccessor(addressAttribute.Start, addressAttribute.End, itemAttribute.Converter, name);
        }

        /// <summary>
        /// Name-to-accessor table filled once by the static constructor and read by the indexer
        /// setter; shared by all instances.
        /// </summary>
        private static readonly Dictionary<string, BusinessDataAccessor> _PropertyAccessers = new Dictionary<string, BusinessDataAccessor>(64);

        /// <summary>
        /// Begin and end request bodies; the end one carries the package count in bytes 12 and 13,
        /// written by SendEnd before sending.
        /// </summary>
        private static readonly byte[] _WriteRequestBegin = new byte[14];
        private static readonly byte[] _WriteRequestEnd = new byte[16];

        /// <summary>
        /// Collects every property error instead of stopping at the first and throws them together
        /// as ResolveException; a throw here leaves the type unusable, as the runtime then reports
        /// TypeInitializationException on later use.
        /// </summary>
        static Accessor()
        {
            var exceptions = new List<Exception>();
            var properties = typeof(StaticData).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var property in properties)
            {
                try
                {
                    var accessor = CreateAccessor(property);
                    var name = accessor.Name;
                    // A repeated name is reported as an error rather than replacing the first
                    // accessor.
                    if (_PropertyAccessers.ContainsKey(name)) throw new DataDefinitionException(name, "已经有名称为" + name + "的数据");
                    _PropertyAccessers.Add(name, accessor);
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
            }
            if (exceptions.Count == 0) return;
            throw new ResolveException(exceptions);
        }

        /// <summary>
        /// Sends the link request and reads its reply; only a reply that passes every check sets
        /// _isLinked. Every outcome, failures included as Message, goes to OnLink, except a thread
        /// abort, which the runtime rethrows past RaiseLink.
        /// </summary>
        private void Link()
        {
            var returnInfo = new ReturnInfomation { HasError = true };
            try
            {
                var codesCount = _codes.Length;
                // Layout: byte 12 holds the code count, codes follow from 13, then channel, system
                // and power numbers. With three codes the buffer is 21 bytes, codes at 13 to 15,
                // the numbers at 16, 17 and 18, and 19 and 20 stay zero here.
                var writeBuffer = new byte[18 + codesCount];
                // Convert.ToByte throws OverflowException for more than 255 codes, which lands in
                // the general catch below.
                writeBuffer[12] = Convert.ToByte(codesCount);
                for (var index = 0; index < codesCount; index++) writeBuffer[13 + index] = _codes[index];
                writeBuffer[12 + codesCount + 1] = _cannelNumber;
                writeBuffer[12 + codesCount + 2] = _systemNumber;
                writeBuffer[12 + codesCount + 3] = _power;
                _accessor.Write(writeBuffer, 0, 0x81, writeBuffer.Length);
                GetHeader();
                var buffer = Read(8);
                var packageLength = CheckSourceAndGetPackageLengthAndGetAddress(buffer, returnInfo);
                FormatAccessor.CheckSystemNumber(buffer, _systemNumber);
                // The monitor number is taken from this reply and then required on later frames by
                // Check567 and Excute.
                _monitorNumber = FormatAccessor.GetMonitorNumber(buffer);
                FormatAccessor.CheckResultCode(buffer);
                // Reads the rest of the package after the eight bytes already held.
                buffer = Read(8, packageLength);
                CheckDataLengthAndCheckCRCAndGetRespondText(buffer, packageLength, returnInfo);
                _isLinked = true;
            }
            catch (ConvertBytesException ex)
            {
                returnInfo.Message = ex.Message;
                _Log.Error(ex.Message);
            }
            catch (FormatException ex)
            {
                returnInfo.Message = ex.Message;
                _Log.Error(ex.Message);
            }
            catch (System.IO.IOException ex)
            {
                _Log.Info(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                returnInfo.Message = ex.Message;
            }
            RaiseLink(returnInfo);
        }

        /// <summary>
        /// Asks for the next frame unless this pass already answered a command successfully, then
        /// reads and checks the reply. A success resets the failure count; I/O, timeout and
        /// unexpected errors count toward de-linking through TryDeLink, while format and conversion
        /// errors do not. OnPop gets the result in every case except a thread abort.
        /// </summary>
        private void Pop()
        {
            var result = new ReturnInfomation { HasError = true };
            try
            {
                // After a successful Excute the request is skipped and only the reply is read.
                if (_successed == false) _accessor.Write(_WriteRequestPop, 0, 0x82, _WriteRequestPop.Length);
                // Cleared at once so the following pass writes the request again unless Excute
                // succeeds in between.
                _successed = false;
                GetHeader();
                var buffer = Read(8);
                var packageLength = CheckSourceAndGetPackageLengthAndGetAddressAndCheck567(buffer, result);
                buffer = Read(8, packageLength);
                CheckDataLengthAndCheckCRCAndGetRespondText(buffer, packageLength, result);
                _popErrorNumber = 0;
            }
            catch (ConvertBytesException ex)
            {
                result.Message = ex.Message;
                _Log.Error(ex.Message);
            }
            catch (FormatException ex)
            {
                result.Message = ex.Message;
                _Log.Error(ex.Message);
            }
            catch (System.IO.IOException ex)
            {
                _Log.Info(ex.Message);
                result.Message = ex.Message;
                TryDeLink();
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
                result.Message = ex.Message;
                TryDeLink();
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                result.Message = ex.Message;
                TryDeLink();
            }
            RaisePop(result);
        }

        /// <summary>
        /// Reads one frame head and dispatches on its first byte: 0x4d goes to Idle, 0x54 to
        /// Excute, any other value is logged as a format error. A timeout is only logged, so a
        /// quiet line just ends the pass.
        /// </summary>
        private void TryExcute()
        {
            try
            {
                GetHeader();
                var buffer = Read(8);
                var responseLabel = buffer[0];
                switch (responseLabel)
                {
                    case 0x4d:
                        Idle(buffer);
                        break;
                    case 0x54:
                        Excute(buffer);
                        break;
                    default:
                        throw new FormatException(string.Format("解析命令时出错:无法识别的标识{0}!", responseLabel));
                }
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
            }
            catch (FormatException ex)
            {
                _Log.Error(ex.Message);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Finishes an idle frame whose eight-byte head TryExcute already read, checks it like a
        /// pop reply and reports through OnIdle; nothing is sent back.
        /// </summary>
        private void Idle(byte[] buffer)
        {
            var information = new ReturnInfomation { HasError = true };
            try
            {
                var packageLength = CheckSourceAndGetPackageLengthAndGetAddressAndCheck567(buffer, information);
                buffer = Read(8, packageLength);
                CheckDataLengthAndCheckCRCAndGetRespondText(buffer, packageLength, information);
            }
            catch (ConvertBytesException ex)
            {
                _Log.Error(ex.Message);
                information.Message = ex.Message;
            }
            catch (FormatException ex)
            {
                _Log.Error(ex.Message);
                information.Message = ex.Message;
            }
            catch (System.IO.IOException ex)
            {
                _Log.Info(ex.Message);
                information.Message = ex.Message;
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
                information.Message = ex.Message;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                information.Message = ex.Message;
            }
            RaiseIdle(information);
        }

        /// <summary>
        /// Validates the head against the PDA source and the linked system and monitor numbers,
        /// reads and CRC-checks the rest, runs the matching parser through _invoker, and unless the
        /// thread is aborted sends a reply through Respond before raising OnExcuted with the
        /// elapsed time, which includes the reply write.
        /// </summary>
        private void Excute(byte[] buffer)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            // Defaults describe a failure, so any exception path replies with the error flag set
            // and no waiting flag.
            var result = new CommandResult
            {
                HasError = true,
                Watting = false
            };
            // Replaced by the parser's converter only after Invoke returns, so error strings set
            // below are encoded with the hint converter rather than the parser's.
            var converter = _ErrorHintConverter;
            ICommandParser parser = null;
            try
            {
                FormatAccessor.CheckSource(buffer, SourceIdentifier.PDA);
                var packageLength = FormatAccessor.GetAndCheckPackageLength(buffer);
                var address = FormatAccessor.GetAddress(buffer);
                result.Address = address;
                FormatAccessor.CheckSystemNumber(buffer, _systemNumber);
                FormatAccessor.CheckMonitorNumber(buffer, _monitorNumber);
                buffer = Read(8, packageLength);
                FormatAccessor.CheckCRC(buffer, packageLength);
                var commandCode = FormatAccessor.GetCommandCode(buffer);
                result.Code = FormatAccessor.GetCommandCode(buffer);
                // An unknown code is answered with a text result and clears _successed, so the
                // next Pop writes its request.
                if (_commands.Contains(commandCode) == false)
                {
                    result.Result = string.Format("无此功能!代码:{0}.", commandCode);
                    result.HasError = true;
                    _successed = false;
                }
                else
                {
                    parser = _commands[commandCode];
                    _invoker.Header.点菜机机号 = address;
                    _invoker.Header.类型码 = parser.TextCode;
                    // Argument bytes are the package minus the FrameLength (10) framing bytes.
                    var arguments = parser.GetArguments(address, packageLength - FormatAccessor.FrameLength, buffer);
                    result.Parameters = arguments;
                    result.Result = parser.Invoke(_invoker, arguments);
                    converter = parser.ReturnValueConverter;
                    result.HasError = false;
                    // Marks success so the next Pop skips its request.
                    _successed = true;
                }
            }
            catch (TargetInvocationException ex)
            {
                // The inner exception picks the reply text: parse and internal errors get a fixed
                // message, respond errors pass their own message through, and an inner abort sets
                // none, leaving Result null so Respond reports a respond error instead of sending.
                var inner = ex.InnerException;
                if (inner is ParseTextException)
                {
                    _LogUnknown.Error(inner.Message);
                    result.Result = "接口程序内部错误!请联系软件供应商!";
                }
                else if (inner is InnerErrorException)
                {
                    _LogUnknown.Error(inner.ToString());
                    result.Result = "接口程序内部错误!请联系软件供应商!";
                }
                else if (inner is RespondErrorException)
                {
                    result.Result = inner.Message;
                }
                else if (inner is ThreadAbortException)
                {
                }
                else
                {
                    _LogUnknown.Error(inner.ToString());
                    result.Result = inner.Message;
                }
            }
            catch (ConvertBytesException ex)
            {
                _Log.Error(ex.Message);
                result.Result = "接口程序内部错误!请联系软件供应商!";
            }
            catch (FormatException ex)
            {
                _Log.Error(ex.Message);
                result.Result = "接口程序内部错误!请联系软件供应商!";
            }
            catch (System.IO.IOException ex)
            {
                _Log.Info(ex.Message);
                result.Result = ex.Message;
            }
            catch (TimeoutException ex)
            {
                _Log.Error(ex.Message);
                result.Result = ex.Message;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                result.Result = ex.Message;
            }
            // The waiting flag comes from the parser even when its Invoke failed.
            if (parser != null) result.Watting = parser.Waitting;
            Respond(result, converter);
            stopwatch.Stop();
            RaiseExcuted(result, stopwatch.Elapsed);
        }

        /// <summary>
        /// Encodes the result after a 14-byte prefix, puts its length in bytes 12 and 13 and writes
        /// to the frame's address. A null result, a missing converter or a result the converter's
        /// type rejects becomes an exception and, like write failures, is reported only through
        /// OnRespondError; nothing is retried.
        /// </summary>
        private void Respond(CommandResult information, IObject2BitsConvert converter)
        {
            try
            {
                var result = information.Result;
                if (result == null) throw new ApplicationException("响应的值为空!");
                if (converter == null) throw new ApplicationException("转化为空!");
                if (converter.Type.IsInstanceOfType(result) == false) throw new ApplicationException(string.Format("响应的值与转化器不匹配!Value:{0},Converter:{1}", result, converter.GetType()));
                // 1024 << 10 asks for 1,048,576 bytes of room for the encoded result.
                var buffer = _bufferWraper.Get(1024 << 10);
                var returnContentLength = converter.ConvertObject2Bits(result, 14, buffer);
                IntegerConverter.To(returnContentLength, 12, 2, buffer);
                var address = information.Address.ToInteger();
                // Error sets bit 0 and waiting sets bit 1, so an erroneous waiting reply is
                // labelled 0x03 and a plain success 0x00.
                var responseLabel1 = information.HasError ? 0x01 : 0x00;
                var responseLabel2 = information.Watting ? 0x02 : 0x00;
                var responseLabel = (byte)(responseLabel1 | responseLabel2);
                // With 20 content bytes this writes 36: the 14 leading bytes, the content and 2
                // more.
                _accessor.Write(buffer, address, responseLabel, returnContentLength + 16);
            }
            catch (ConvertBytesException ex)
            {
                _Log.Error(ex.Message);
                RaiseRespondError(ex.Message);
            }
            catch (System.IO.IOException ex)
            {
                _Log.Error(ex.Message);
                RaiseRespondError(ex.Message);
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
                RaiseRespondError(ex.Message);
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                RaiseRespondError(ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing while unlinked. Each call while linked adds one failure; the eleventh
        /// consecutive call, taking the counter from 10 to 11, drops the link, resets the count and
        /// raises OnDeLinked, after which Loop goes back to Link.
        /// </summary>
        private void TryDeLink()
        {
            if (_isLinked == false) return;
            if (++_popErrorNumber <= 10) return;
            _popErrorNumber = 0;
            _isLinked = false;
            RaiseDeLinked();
        }

        /// <summary>
        /// Handlers raised from Loop, Stop or Access run while _lockListener is held, so a slow
        /// handler holds up the listener until it returns.
        /// </summary>
        private void RaisePortStateChanged(bool portLinked)
        {
            if (OnPortStateChanged != null) OnPortStateChanged(portLinked);
        }

        /// <summary>
        /// Raised with true when the port is open and false when it is closed.
        /// </summary>
        public event Action<bool> OnPortStateChanged;

        private void RaiseClearInbuffer(int numberOfBytes)
        {
            if (OnClearInbuffer != null) OnClearInbuffer(numberOfBytes);
        }

        /// <summary>
        /// Carries how many unread bytes were pending just before they were discarded.
        /// </summary>
        public event Action<int> OnClearInbuffer;

        private void RaiseClearOutbuffer(int numberOfBytes)
        {
            if (OnClearOutbuffer != null) OnClearOutbuffer(numberOfBytes);
        }

        public event Action<int> OnClearOutbuffer;

        private void RaiseDeLinked()
        {
            if (OnDeLinked != null) OnDeLinked();
        }

        /// <summary>
        /// Raised by TryDeLink once the failure limit is passed.
        /// </summary>
        public event Action OnDeLinked;

        private void RaiseLink(ReturnInfomation result)
        {
            if (OnLink != null) OnLink(result);
        }

        public event Action<ReturnInfomation> OnLink;

        private void RaiseResumed()
        {
            if (OnResumed != null) OnResumed();
        }

        /// <summary>
        /// OnSuspended and OnResumed bracket a download in Access.
        /// </summary>
        public event Action OnResumed;

        private void RaiseSuspend()
        {
            if (OnSuspended != null) OnSuspended();
        }

        public event Action OnSuspended;

        private void RaisePop(ReturnInfomation result)
        {
            if (OnPop != null) OnPop(result);
        }

        public event Action<ReturnInfomation> OnPop;

        private void RaiseIdle(ReturnInfomation result)
        {
            if (OnIdle != null) OnIdle(result);
        }

        public event Action<ReturnInfomation> OnIdle;

        private void RaiseExcuted(CommandResult result, TimeSpan time)
        {
            if (OnExcuted != null) OnExcuted(result, time);
        }

        public event Action<CommandResult, TimeSpan> OnExcuted;

        private void RaiseRespondError(string message)
        {
            if (OnRespondError != null) OnRespondError(message);
        }

        public event Action<string> OnRespondError;

        /// <summary>
        /// When false, Access returns at once without touching the port.
        /// </summary>
        public bool InAccessing
        {
            get { return _inAccessing; }
            set { _inAccessing = value; }
        }

        /// <summary>
        /// Reports pending outgoing bytes before discarding them; nothing is raised when none are
        /// pending.
        /// </summary>
        private void DiscardOutBuffer()
        {
            if (_accessor.Port.BytesToWrite != 0) RaiseClearOutbuffer(_accessor.Port.BytesToWrite);
            _accessor.Port.DiscardOutBuffer();
        }

        private void DiscardInBuffer()
        {
            if (_accessor.Port.BytesToRead != 0) RaiseClearInbuffer(_accessor.Port.BytesToRead);
            _accessor.Port.DiscardInBuffer();
        }

        /// <summary>
        /// Runs a whole download under _lockListener, so the listener waits until it ends. Order:
        /// reset the package count, raise OnSuspended, send begin, write each item passing this
        /// instance twice, send end with the count, raise OnResumed. An item error stops the
        /// remaining items, but the end request is still sent.
        /// </summary>
        public void Access(IEnumerable<IDownloadItem> items)
        {
            if (InAccessing == false) return;
            lock (_lockListener)
            {
                try
                {
                    _packageNumber = 0;
                    RaiseSuspend();
                    _raiser.RaiseBegin(Com, PortName, SendBegin());
                    // _data is set for the using block and cleared after it; StaticData is
                    // disposed even when an item fails.
                    using (var data = _data = new StaticData(this))
                    {
                        try
                        {
                            DiscardOutBuffer();
                            DiscardInBuffer();
                            _data.酒店名称 = _酒店名称;
                            foreach (var item in items)
                            {
                                item.Write(this, _raiser, this, _downloadSwitch);
                            }

                            DiscardInBuffer();
                            DiscardOutBuffer();
                        }
                        catch (DataReadException ex)
                        {
                            _raiser.RaiseError(Com, PortName, ex);
                        }
                        catch (DataWriteException ex)
                        {
                            _raiser.RaiseError(Com, PortName, ex);
                        }
                        catch (CancelledException ex)
                        {
                            _LogUnknown.Info(ex.Message);
                            _raiser.RaiseError(Com, PortName, ex);
                        }
                        catch (Exception ex)
                        {
                            _LogUnknown.Error(ex.ToString());
                            _raiser.RaiseError(Com, PortName, ex);
                        }
                    }
                    _data = null;
                    _raiser.RaiseEnd(Com, PortName, SendEnd());
                    RaiseResumed();
                    // Reset again so PackageNumber reads outside a download start over from 1.
                    _packageNumber = 0;
                }
                catch (Exception ex)
                {
                    _Log.Error(ex.ToString());
                    _raiser.RaiseError(Com, PortName, ex);
                }
            }
        }

        /// <summary>
        /// Writes the begin request three times, pausing ConfigurableParameters.Interval after
        /// each, then reads one reply; the result keeps HasError true unless that reply passes
        /// every check and reports no failure.
        /// </summary>
        private ReturnInfomation SendBegin()
        {
            var returnInfo = new ReturnInfomation { HasError = true };
            try
            {
                _accessor.Write(_WriteRequestBegin, 0, 0x95, _WriteRequestBegin.Length);
                Thread.Sleep(ConfigurableParameters.Interval);
                _accessor.Write(_WriteRequestBegin, 0, 0x95, _WriteRequestBegin.Length);
                Thread.Sleep(ConfigurableParameters.Interval);
                _accessor.Write(_WriteRequestBegin, 0, 0x95, _WriteRequestBegin.Length);
                Thread.Sleep(ConfigurableParameters.Interval);
                GetHeader();
                var buffer = Read(8);
                var packageLength = CheckSourceAndGetPackageLengthAndGetAddressAndCheck567(buffer, returnInfo);
                buffer = Read(8, packageLength);
                CheckDataLengthAndCheckCRCAndGetRespondText(buffer, packageLength, returnInfo);
            }
            catch (ConvertBytesException ex)
            {
                _Log.Error(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (FormatException ex)
            {
                _Log.Error(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (System.IO.IOException ex)
            {
                _Log.Info(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                returnInfo.Message = ex.Message;
            }
            return returnInfo;
        }

        /// <summary>
        /// Like SendBegin with label 0x94, but first stores the package count, the number of
        /// PackageNumber reads since Access reset it, in bytes 12 and 13 of the shared end body.
        /// </summary>
        private ReturnInfomation SendEnd()
        {
            var returnInfo = new ReturnInfomation { HasError = true };
            try
            {
                IntegerConverter.To(_packageNumber, 12, 2, _WriteRequestEnd);
                _accessor.Write(_WriteRequestEnd, 0, 0x94, _WriteRequestEnd.Length);
                Thread.Sleep(ConfigurableParameters.Interval);
                _accessor.Write(_WriteRequestEnd, 0, 0x94, _WriteRequestEnd.Length);
                Thread.Sleep(ConfigurableParameters.Interval);
                _accessor.Write(_WriteRequestEnd, 0, 0x94, _WriteRequestEnd.Length);
                Thread.Sleep(ConfigurableParameters.Interval);
                GetHeader();
                var buffer = Read(8);
                var packageLength = CheckSourceAndGetPackageLengthAndGetAddressAndCheck567(buffer, returnInfo);
                buffer = Read(8, packageLength);
                CheckDataLengthAndCheckCRCAndGetRespondText(buffer, packageLength, returnInfo);
            }
            catch (ConvertBytesException ex)
            {
                _Log.Error(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (FormatException ex)
            {
                _Log.Error(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (System.IO.IOException ex)
            {
                _Log.Info(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (TimeoutException ex)
            {
                _Log.Info(ex.Message);
                returnInfo.Message = ex.Message;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _LogUnknown.Error(ex.ToString());
                returnInfo.Message = ex.Message;
            }
            return returnInfo;
        }

        /// <summary>
        /// Reading always gives null. Writing looks the key up in the static table, prepares the
        /// value and writes it to the port; an unknown key or any failure is only logged, so
        /// callers see no error.
        /// </summary>
        public object this[string key]
        {
            get { return null; }
            set
            {
                try
                {
                    var accessor = _PropertyAccessers[key];
                    accessor.Ready4Write(_raiser, value);
                    accessor.Write(_accessor, _raiser, this, _downloadSwitch);
                }
                catch (Exception ex)
                {
                    _Log.Error(ex.ToString());
                }
            }
        }

        public void RaiseReadHeaderError(byte value)
        {
            if (OnReadHeaderErrorByte != null) OnReadHeaderErrorByte(value);
        }

        public event Action<byte> OnReadHeaderErrorByte;
        private StaticData _data;
        private bool _inAccessing;
        private int _packageNumber;

        /// <summary>
        /// Each read advances the counter and returns the new value: the first read after a reset
        /// gives 1, the third gives 3, so reading it for display uses up a number.
        /// </summary>
        public int PackageNumber
        {
            get { return ++_packageNumber; }
        }

        /// <summary>
        /// Reads byte by byte until the four header bytes arrive in order, raising
        /// OnReadHeaderErrorByte for each byte that breaks the sequence and starting over; returns
        /// only on a match or when ReadOne throws.
        /// </summary>
        private void GetHeader()
        {
            var index = 0;
            do
            {
                var value = _accessor.ReadOne();
                var expected = _bytes4Header[index];
                if (value == expected)
                {
                    ++index;
                }
                else
                {
                    index = 0;
                    RaiseReadHeaderError(value);
                }
            }
            while (index < 4);
        }
        /// <summary>
        /// Requires the monitor source, validates the package length and records the sender address
        /// in result; callers then read the rest of the package.
        /// </summary>
        private static int CheckSourceAndGetPackageLengthAndGetAddress(byte[] buffer, ReturnInfomation result)
        {
            FormatAccessor.CheckSource(buffer, SourceIdentifier.Moniter);
            var packageLength = FormatAccessor.GetAndCheckPackageLength(buffer);
            result.Address = FormatAccessor.GetAddress(buffer);
            return packageLength;
        }

        /// <summary>
        /// Requires the linked system and monitor numbers and checks the result code; used on the
        /// replies read after Link.
        /// </summary>
        internal void Check567(byte[] buffer)
        {
            FormatAccessor.CheckSystemNumber(buffer, _systemNumber);
            FormatAccessor.CheckMonitorNumber(buffer, _monitorNumber);
            FormatAccessor.CheckResultCode(buffer);
        }

        private int CheckSourceAndGetPackageLengthAndGetAddressAndCheck567(byte[] buffer, ReturnInfomation result)
        {
            var packageLength = CheckSourceAndGetPackageLengthAndGetAddress(buffer, result);
            Check567(buffer);
            return packageLength;
        }

        /// <summary>
        /// Validates the data length and the CRC over packageLength bytes, then copies the failure
        /// flag and hint into result, replacing the HasError default set by callers; a failure hint
        /// is also logged.
        /// </summary>
        private static void CheckDataLengthAndCheckCRCAndGetRespondText(byte[] buffer, int packageLength, ReturnInfomation result)
        {
            var dateLength = FormatAccessor.GetAndCheckDateLength(buffer, packageLength);
            FormatAccessor.CheckCRC(buffer, packageLength);
            var failure = FormatAccessor.IsFailure(buffer);
            var hint = FormatAccessor.GetHint(buffer, dateLength);
            result.HasError = failure;
            result.Message = hint;
            if (failure) _Log.Error(hint);
        }

        /// <summary>
        /// Fills the start of the shared buffer with exactly length bytes.
        /// </summary>
        private byte[] Read(int length)
        {
            var buffer = _bufferWraper.Get(length);
            _accessor.Read(buffer, 0, length);
            return buffer;
        }

        /// <summary>
        /// Reads the package tail from startIndex: for a 30-byte package after an 8-byte head, 22
        /// bytes land at 8 to 29 in a buffer asked for as 34 bytes. Callers then check the whole
        /// package, head included, in the returned buffer.
        /// </summary>
        private byte[] Read(int startIndex, int packageLength)
        {
            var buffer = _bufferWraper.Get(packageLength + 4, startIndex);
            _accessor.Read(buffer, startIndex, packageLength - startIndex);
            return buffer;
        }
    }
}
