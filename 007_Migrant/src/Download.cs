/*
 * Runs one download. It picks the selected items, has each fetch its content, then parses and
 * encodes every item before handing the list to each accessor in turn. The same object serves as
 * the raiser and the cancel switch: its Raise methods forward progress and errors to the monitor
 * events, and Cancel sets the flag checked between accessors. Accessors must be assigned before
 * Excute, or nothing is written.
 */
using System;
using System.Collections.Generic;

namespace Migrant
{
    /// <summary>
    /// 下载任务:读取并解析所选的下载项,再逐个接收器写入点菜宝
    /// </summary>
    public class Download : IDownloadMonitor, IDownloadRaiser, IDownloadSwitch
    {
        public Download(IEnumerable<IDownloadItem> items)
        {
            Items = items;
            // An empty array means Excute raises its events without writing anything until
            // Accessors is set.
            Accessors = new IAccessing[0];
        }

        public IEnumerable<IDownloadItem> Items { get; private set; }

        /// <summary>
        /// Set once the accessors exist, since each accessor takes this task as its raiser.
        /// </summary>
        public IEnumerable<IAccessing> Accessors { get; set; }

        public bool IsCancelled { get; private set; }

        public void Cancel()
        {
            IsCancelled = true;
        }

        /// <summary>
        /// Every selected item is read and encoded before any receiver is written, so a bad file
        /// stops the download before the terminals are touched.
        /// </summary>
        public void Excute()
        {
            // Cleared so that a Cancel from an earlier run does not stop this one.
            IsCancelled = false;
            Raise(OnBegin);
            var items = new List<IDownloadItem>();
            foreach (var item in Items)
                if (item.Selected) items.Add(item);
            // Any exception from GetContent, Parse or Ready4Write leaves Excute at once, with
            // neither OnEnd nor OnCancelled raised.
            foreach (var item in items) item.GetContent();
            Raise(OnGotText);
            // One package for the hotel name that every accessor writes first.
            var total = 1;
            foreach (var item in items)
            {
                item.Parse();
                item.Ready4Write(this);
                // Each item counts at least one package. A DataLength of 0 counts 1 and one of 2.5
                // package lengths counts 3, so two such items give a total of 5 including the name
                // package.
                total += BusinessDataAccessor.GetPackageCount(item.DataLength);
            }
            Raise(OnGotBits);
            if (OnSetPackageNumber != null) OnSetPackageNumber(total);
            foreach (var accessor in Accessors)
            {
                // Cancellation is checked here only between accessors. One already writing relies
                // on its own checks, such as the one BusinessDataAccessor.Write makes before every
                // package.
                if (IsCancelled) break;
                accessor.Access(items);
            }
            // OnCancelled is raised whenever Cancel was called during the run, even if the last
            // accessor had already finished.
            Raise(IsCancelled ? OnCancelled : OnEnd);
        }

        private static void Raise(Action action)
        {
            if (action != null) action();
        }

        #region IDownloadRaiser

        public void RaiseBegin(int com, string portName, ReturnInfomation information)
        {
            if (OnBeginAtAccessor != null) OnBeginAtAccessor(com, portName, information);
        }

        public void RaiseEnd(int com, string portName, ReturnInfomation information)
        {
            if (OnEndAtAccessor != null) OnEndAtAccessor(com, portName, information);
        }

        /// <summary>
        /// Port-level errors go to OnError4Port; the overload that takes an item name goes to
        /// OnError.
        /// </summary>
        public void RaiseError(int com, string portName, Exception exception)
        {
            if (OnError4Port != null) OnError4Port(com, portName, exception);
        }

        public void RaiseBeginDownloadItem(int com, string portName, string name)
        {
            if (OnBeginDownloadItem != null) OnBeginDownloadItem(com, portName, name);
        }

        public void RaiseEndDownloadItem(int com, string portName, string name)
        {
            if (OnEndDownloadItem != null) OnEndDownloadItem(com, portName, name);
        }

        /// <summary>
        /// BusinessDataAccessor.Write passes the package number as complete and the reply's
        /// terminal codes as codes.
        /// </summary>
        public void RaiseProcessing(int com, string portName, string name, int complete, byte[] codes)
        {
            if (OnProcessing != null) OnProcessing(com, portName, name, complete, codes);
        }

        public void RaiseError(int com, string portName, string name, Exception exception)
        {
            if (OnError != null) OnError(com, portName, name, exception);
        }

        /// <summary>
        /// BusinessDataAccessor.Ready4Write calls this with the item name when encoding fails, then
        /// throws DataWriteException.
        /// </summary>
        public void RaiseError4Porperty(string name, Exception exception)
        {
            if (OnError4Porperty != null) OnError4Porperty(name, exception);
        }

        #endregion

        #region IDownloadMonitor

        public event Action OnBegin;
        public event Action OnGotText;
        public event Action OnGotBits;
        public event Action OnEnd;
        public event Action OnCancelled;
        public event Action<int> OnSetPackageNumber;
        public event Action<int, string, ReturnInfomation> OnBeginAtAccessor;
        public event Action<int, string, ReturnInfomation> OnEndAtAccessor;
        public event Action<int, string, string> OnBeginDownloadItem;
        public event Action<int, string, string> OnEndDownloadItem;
        public event Action<int, string, string, int, byte[]> OnProcessing;
        public event Action<int, string, string, Exception> OnError;
        public event Action<string, Exception> OnError4Porperty;
        public event Action<int, string, Exception> OnError4Port;

        #endregion
    }
}
