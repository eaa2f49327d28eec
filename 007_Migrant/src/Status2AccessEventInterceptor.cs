/*
 * Subscribes to the accessor's events on construction. Each event becomes one status line passed
 * to the actionShowStatus callback. Every line is prefixed with the accessor's Com and PortName,
 * read once in the constructor. Dispose removes the same handlers, so the accessor keeps calling
 * this object, and keeps it reachable, until Dispose is called.
 */
using System;
using System.Collections;
using System.Text;
using log4net;
namespace Migrant
{
    public class Status2AccessEventInterceptor : IDisposable
    {
        private readonly byte _com;
        private readonly String _portName;
        private readonly IAccessing _accessor;
        private readonly Action<string> _actionShowStatus;
        public Status2AccessEventInterceptor(IAccessing accessor, Action<string> actionShowStatus)
        {
            _accessor = accessor;
            _actionShowStatus = actionShowStatus;


            // These are cached here, so later changes on the accessor do not show in the messages.
            _com = accessor.Com;
            _portName = accessor.PortName;

            _accessor.OnClearInbuffer += new Action<int>(OnClearInbuffer);
            _accessor.OnClearOutbuffer += new Action<int>(OnClearOutbuffer);

            _accessor.OnPortStateChanged += new Action<Boolean>(OnPortStateChanged);

            _accessor.OnResumed += new Action(OnResumed);
            _accessor.OnSuspended += new Action(OnSuspended);

            _accessor.OnReadHeaderErrorByte += new Action<byte>(OnReadHeaderErrorByte);

            _accessor.OnLink += new Action<ReturnInfomation>(OnLink);
            _accessor.OnDeLinked += new Action(OnDeLinked);

            _accessor.OnExcuted += new Action<CommandResult, TimeSpan>(OnExcuted);
            // OnRespondError is added as a method group, and Dispose removes it the same way.
            _accessor.OnRespondError += OnRespondError;

            _accessor.OnPop += new Action<ReturnInfomation>(OnPop);
        }
        private void OnReadHeaderErrorByte(byte content)
        {
            // {2:x2} prints the bad byte as two lowercase hex digits. For example, 10 becomes 0a.
            String message = String.Format("{0}/{1} - <Read Header Error> Error:{2:x2}", _com, _portName, content);
            _actionShowStatus(message);
        }

        private void OnSuspended()
        {
            // Suspension is logged as the start of a download, and OnResumed logs its end.
            String message = String.Format("{0}/{1} - <Begin Download>", _com, _portName);
            _actionShowStatus(message);
        }

        private void OnResumed()
        {
            String message = String.Format("{0}/{1} - <End Download>", _com, _portName);
            _actionShowStatus(message);
        }

        private void OnPortStateChanged(Boolean isOpen)
        {
            string message = isOpen ? String.Format("{0}/{1} - <Open Port>", _com, _portName) : String.Format("{0}/{1} - <Close Port>", _com, _portName);
            _actionShowStatus(message);
        }

        private void OnLink(ReturnInfomation result)
        {
            on("Link", result
            );
        }

        private void OnDeLinked()
        {
            string message = String.Format("{0}/{1} - <DeLinked>", _com, _portName);
            _actionShowStatus(message);
        }

        private void OnPop(ReturnInfomation result)
        {
            on("Pop", result);
        }

        private void on(string commandName, ReturnInfomation result)
        {
            // This method is shared by OnLink and OnPop. HasError appears only when it is set. For
            // example, Pop with an error on Com 1 and port COM1 gives "1/COM1 - <Pop> HasError
            // Address:... Hint:...".
            var hasError = result.HasError ? "HasError" : String.Empty;
            // A missing address is shown as <Null>. A null Message prints as empty text, because
            // string.Format renders null arguments as empty.
            var address = result.Address == null ? "<Null>" : result.Address.ToString();
            var message = String.Format("{0}/{1} - <{2}> {3} Address:{4} Hint:{5}", _com, _portName, commandName, hasError, address, result.Message);
            _actionShowStatus(message);
        }



        private void OnExcuted(CommandResult information, TimeSpan time)
        {
            var hasError = information.HasError ? "HasError" : string.Empty;
            // Parameters are flattened through Convert, and a null Result is shown as <Null>.
            var message = String.Format("{0}/{1} - <Excute> {2} Address:{3} Code:{4} Parameters:{5} Reault:{6}", _com, _portName, hasError, information.Address, information.Code, Convert(information.Parameters), information.Result ?? "<Null>");
            _actionShowStatus(message);
        }
        /// <summary>
        /// Flattens parameters into slash-separated text and recurses into nested sequences. For
        /// example, {1, {2, null}} gives /1/2/&lt;Null&gt;. Strings are IEnumerable too, so a
        /// string at any level is split into characters: "ab" gives /a/b.
        /// </summary>
        private static string Convert(object content)
        {
            if (content == null)
                return "<No Parameters>";

            var list = content as IEnumerable;
            if (list == null)
                return "/" + content ?? "<Null>";

            StringBuilder builder = new StringBuilder();
            foreach (var item in list)
            {
                var subList = item as IEnumerable;
                if (subList != null)
                    builder.Append(Convert(subList));
                else
                    builder.Append("/" + (item ?? "<Null>"));
            }
            return builder.ToString();
        }

        private void OnRespondError(String content)
        {
            // Passes the accessor's error text through as the Hint part of the line.
            String message = string.Format("{0}/{1} - <Raspond Error> Hint:{2}", _com, _portName, content);
            _actionShowStatus(message);
        }

        private void OnClearOutbuffer(int numberOfBytes)
        {
            // The count is the byte count reported by the accessor's OnClearOutbuffer event.
            string message = string.Format("{0}/{1} - <Clear Outbuffer> Count:{2}", _com, _portName, numberOfBytes);
            _actionShowStatus(message);
        }

        private void OnClearInbuffer(int numberOfBytes)
        {
            string message = string.Format("{0}/{1} - <Clear Inbuffer> Count:{2}", _com, _portName, numberOfBytes);
            _actionShowStatus(message);
        }

        public void Dispose()
        {
            // Removal works even though new delegate objects are built here, because delegates
            // with the same target and method compare equal.
            _accessor.OnClearInbuffer -= new Action<int>(OnClearInbuffer);
            _accessor.OnClearOutbuffer -= new Action<int>(OnClearOutbuffer);

            _accessor.OnLink -= new Action<ReturnInfomation>(OnLink);

            _accessor.OnDeLinked -= new Action(OnDeLinked);

            _accessor.OnExcuted -= new Action<CommandResult, TimeSpan>(OnExcuted);
            _accessor.OnRespondError -= OnRespondError;

            _accessor.OnPop -= new Action<ReturnInfomation>(OnPop);

            _accessor.OnPortStateChanged -= new Action<Boolean>(OnPortStateChanged);
            _accessor.OnResumed -= new Action(OnResumed);
            _accessor.OnSuspended -= new Action(OnSuspended);

            _accessor.OnReadHeaderErrorByte -= new Action<byte>(OnReadHeaderErrorByte);
        }
    }
}
