/*
 * Declares the contracts between the download task, its items and the accessors that talk to each
 * receiver, plus command parsers and the text invoker. Download implements IDownloadMonitor,
 * IDownloadRaiser and IDownloadSwitch, and drives IDownloadItem and IAccessing through them. Items
 * are read, parsed and encoded once, then written through every accessor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// 点菜宝的一个命令:二进制参数的解析与文本接口的调用
    /// </summary>
    public interface ICommandParser
    {
        /// <summary>
        /// The binary command code, paired with the TextCode used on the text interface.
        /// </summary>
        byte BitsCode { get; set; }
        string TextCode { get; set; }
        string Name { get; set; }
        bool Waitting { get; set; }
        IObject2BitsConvert ReturnValueConverter { get; }
        /// <summary>
        /// The address and data length match what FormatAccessor.GetAddress and
        /// GetAndCheckDateLength read from a frame.
        /// </summary>
        object GetArguments(Code address, int dataLength, byte[] request);
        object Invoke(ICommandInvoke task, object parameters);
    }

    /// <summary>
    /// 命令的请求与应答示例
    /// </summary>
    public interface ICommandExample
    {
        string Name { get; }
        string Requset { get; set; }
        string Respond { get; set; }
        string RequsetExample { get; }
        string RespondExample { get; }
        void GetExample();
    }

    /// <summary>
    /// 文本接口:写出命令头与参数,读取应答
    /// </summary>
    public interface ICommandInvoke
    {
        CommandHeader Header { get; }
        void Excute<ParametersT>(ICommandExample parser, ParametersT parameter, Action<ParametersT, TextWriter> processParameter);
        /// <summary>
        /// Like Excute but returns a reader over the reply; in both, processParameter writes the
        /// parameter to the given TextWriter.
        /// </summary>
        TextReader ExcuteWithResult<ParametersT>(ICommandExample parser, ParametersT parameter, Action<ParametersT, TextWriter> processParameter);
        void Send<ParametersT>(ParametersT parameter, Action<ParametersT, TextWriter> processParameter);
    }

    /// <summary>
    /// 命令集合
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Lets callers test for a code before using the indexer.
        /// </summary>
        bool Contains(byte code);
        ICommandParser this[byte code] { get; }
    }

    /// <summary>
    /// 一个接收器的访问者
    /// </summary>
    public interface IAccessing
    {
        /// <summary>
        /// Port number as a byte, while the raiser methods take it as an int.
        /// </summary>
        byte Com { get; }
        string PortName { get; }
        IEnumerable<byte> Codes { get; }
        bool InAccessing { get; set; }
        SerialPortAccessor SerialPortAccessor { get; }
        /// <summary>
        /// Download calls this once per accessor with the list of selected, already encoded items.
        /// </summary>
        void Access(IEnumerable<IDownloadItem> items);
        event Action<bool> OnPortStateChanged;
        event Action<int> OnClearInbuffer;
        event Action<int> OnClearOutbuffer;
        event Action OnDeLinked;
        event Action<ReturnInfomation> OnLink;
        event Action OnResumed;
        event Action OnSuspended;
        event Action<ReturnInfomation> OnPop;
        event Action<ReturnInfomation> OnIdle;
        event Action<CommandResult, TimeSpan> OnExcuted;
        event Action<string> OnRespondError;
        event Action<byte> OnReadHeaderErrorByte;
    }

    /// <summary>
    /// 按名称写入点菜宝的系统数据
    /// </summary>
    public interface IDataHandling
    {
        object this[string key] { get; set; }
    }

    /// <summary>
    /// 下载时的包序号
    /// </summary>
    public interface IDataSwitch
    {
        int PackageNumber { get; }
    }

    /// <summary>
    /// 下载项
    /// </summary>
    public interface IDownloadItem
    {
        /// <summary>
        /// startAddress and endAddress bound the item's memory range. BusinessDataAccessor treats
        /// such a range as inclusive, so 0x100 to 0x1FF gives a 256-byte buffer.
        /// </summary>
        void Init(string name, int imageIndex, int startAddress, int endAddress, IObject2BitsConvert arrayConverter);
        string Name { get; }
        int ImageIndex { get; }
        /// <summary>
        /// Download calls GetContent on every selected item, then Parse, Ready4Write and
        /// DataLength, all before any Write.
        /// </summary>
        void GetContent();
        string Content { get; set; }
        void GetExample();
        string Example { get; }
        object Parse();
        void Ready4Write(IDownloadRaiser raiser);
        int DataLength { get; }
        void Write(IAccessing accessor, IDownloadRaiser raiser, Accessor theAccessor, IDownloadSwitch downloadSwitch);
        /// <summary>
        /// Download writes only items whose Selected is true.
        /// </summary>
        bool Selected { get; set; }
        IEnumerable<string> GetHints();
    }

    /// <summary>
    /// 下载过程中的事件的发起者
    /// </summary>
    public interface IDownloadRaiser
    {
        void RaiseBegin(int com, string portName, ReturnInfomation information);
        void RaiseEnd(int com, string portName, ReturnInfomation information);
        void RaiseError(int com, string portName, Exception exception);
        void RaiseBeginDownloadItem(int com, string portName, string name);
        void RaiseEndDownloadItem(int com, string portName, string name);
        void RaiseProcessing(int com, string portName, string name, int complete, byte[] codes);
        void RaiseError(int com, string portName, string name, Exception exception);
        /// <summary>
        /// Reports an item that failed to encode, before any receiver is written.
        /// </summary>
        void RaiseError4Porperty(string name, Exception exception);
    }

    /// <summary>
    /// 下载的取消开关
    /// </summary>
    public interface IDownloadSwitch
    {
        /// <summary>
        /// BusinessDataAccessor.Write checks this before each package and throws CancelledException
        /// when it is set.
        /// </summary>
        bool IsCancelled { get; }
    }

    /// <summary>
    /// 下载过程的监视
    /// </summary>
    public interface IDownloadMonitor
    {
        event Action OnBegin;
        event Action OnGotText;
        event Action OnGotBits;
        event Action OnEnd;
        event Action OnCancelled;
        /// <summary>
        /// Receives the total package count once, after encoding and before writing.
        /// </summary>
        event Action<int> OnSetPackageNumber;
        event Action<int, string, ReturnInfomation> OnBeginAtAccessor;
        event Action<int, string, ReturnInfomation> OnEndAtAccessor;
        event Action<int, string, string> OnBeginDownloadItem;
        event Action<int, string, string> OnEndDownloadItem;
        event Action<int, string, string, int, byte[]> OnProcessing;
        event Action<int, string, string, Exception> OnError;
        event Action<string, Exception> OnError4Porperty;
        event Action<int, string, Exception> OnError4Port;
    }

    /// <summary>
    /// 监视开关
    /// </summary>
    public interface IMonitorSwitch
    {
        bool IsOpen { get; }
    }

    /// <summary>
    /// 发送代码
    /// </summary>
    public interface ISend
    {
        void Send(int code);
    }

    /// <summary>
    /// 文本模型中属性的转换器
    /// </summary>
    public interface IPropertyConverter
    {
        Type Type { get; }
        /// <summary>
        /// Converts between a field's text of the given length and a value of Type.
        /// </summary>
        object From(string value, int length);
        string To(object value, int length);
    }
}
