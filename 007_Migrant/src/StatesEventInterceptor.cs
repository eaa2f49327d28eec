/*
 * Forwards an accessor's link and port-state events to four callbacks, each given the accessor's
 * Com number. Handlers are attached in the constructor and detached in Dispose. A closed port and
 * a failed link both go to the de-link callback.
 */
using System;

namespace Migrant
{
    public class StatesEventInterceptor:IDisposable
    {
        readonly byte _com;
        readonly IAccessing _accessor;
        readonly Action<byte> _actionLink;
        readonly Action<byte> _actionDeLink;
        readonly Action<byte> _actionResumed;
        readonly Action<byte> _actionSuspended;


        public StatesEventInterceptor(IAccessing accessor,
            Action<byte> actionLink,Action<byte> actionDeLink,Action<byte> actionResumed,Action<byte> actionSuspended)
        {
            _accessor = accessor;
            _actionLink= actionLink;
            _actionDeLink = actionDeLink;
            _actionResumed= actionResumed;
            _actionSuspended = actionSuspended;
            // Com is read once here, so every later callback passes this value.
            _com = accessor.Com;
            _accessor.OnPortStateChanged += OnPortStateChanged;
            _accessor.OnResumed += OnResumed;
            _accessor.OnSuspended += OnSuspended;
            _accessor.OnLink+=OnLink;
        }
        void OnSuspended()
        {
            _actionSuspended(_com);
        }

        void OnResumed()
        {
            _actionResumed(_com);
        }

        void OnPortStateChanged(bool isOpen)
        {
            // Opening the port reports nothing; only a link result reports a successful
            // connection.
            if (!isOpen) _actionDeLink(_com);
        }

        void OnLink(ReturnInfomation result)
        {
            if(result.HasError)_actionDeLink(_com);
            else _actionLink(_com);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Until Dispose runs, the accessor's event lists keep this object and its callbacks
            // reachable and invoked.
            _accessor.OnLink -= OnLink;
            _accessor.OnPortStateChanged -= OnPortStateChanged;
            _accessor.OnResumed -= OnResumed;
            _accessor.OnSuspended -= OnSuspended;
        }

    }
}
