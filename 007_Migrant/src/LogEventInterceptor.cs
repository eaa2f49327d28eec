/*
 * Subscribes to a download monitor's begin, end, cancel and per-item events on construction and
 * turns each one into a text line passed to a display callback. Every handler first checks the
 * monitor switch, so messages appear only while it is open. The switch is read at each event, so
 * toggling it takes effect at once. Dispose removes the same five handlers; without that, the
 * source keeps a reference to this object and keeps calling it.
 */
using System;
namespace Migrant
{
    /// <summary>
    /// 拦截所有端口事件并记录日志
    /// </summary>
    public class LogEventInterceptor:IDisposable
    {
        private readonly IDownloadMonitor _source;
        private readonly IMonitorSwitch _monitorSwitch;
        private readonly Action<string> _actionShowMessage;

        public LogEventInterceptor(IDownloadMonitor source, IMonitorSwitch monitorSwitch, Action<string> actionShowMessage)
        {
            _source = source;
            _monitorSwitch = monitorSwitch;
            _actionShowMessage = actionShowMessage;
            _source.OnBegin += OnBegin;
            _source.OnEnd += OnEnd;
            _source.OnCancelled += OnCancelled;
            _source.OnBeginDownloadItem += OnBeginDownloadItem;
            _source.OnEndDownloadItem += OnEndDownloadItem;
        }

        private void OnEndDownloadItem(int code, string portName, string propertyName)
        {
            if (!_monitorSwitch.IsOpen) return;
            // For code 3, port COM1 and property Name, the line reads "<Begin Download>
            // 3/COM1-Name" here and "<End Download> 3/COM1-Name" in the end handler.
            var log = string.Format("<End Download> {0}/{1}-{2}", code, portName, propertyName);
            _actionShowMessage.Invoke(log);
        }

        private void OnBeginDownloadItem(int code, string portName, string propertyName)
        {
            if (!_monitorSwitch.IsOpen) return;
            var log = string.Format("<Begin Download> {0}/{1}-{2}", code, portName, propertyName);
            _actionShowMessage.Invoke(log);
        }

        private void OnCancelled()
        {
            if (!_monitorSwitch.IsOpen) return;
            // Cancellation is logged as a cancelled write, unlike the download wording used by the
            // other events.
            string log = string.Format("<Write Cancelled>");
            _actionShowMessage.Invoke(log);
        }

        private void OnEnd()
        {
            if (!_monitorSwitch.IsOpen) return;
            string log = string.Format("<End Download>");
            _actionShowMessage.Invoke(log);
        }

        private void OnBegin()
        {
            if (!_monitorSwitch.IsOpen) return;
            string log = string.Format("<Begin Download>");
            _actionShowMessage.Invoke(log);
        }

        public void Dispose()
        {
            _source.OnBegin-=OnBegin;
            _source.OnEnd -= OnEnd;
            _source.OnCancelled -= OnCancelled;
            _source.OnBeginDownloadItem -= OnBeginDownloadItem;
            _source.OnEndDownloadItem -= OnEndDownloadItem;
        }
    }
}
