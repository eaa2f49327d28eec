/*
 * Builds text commands by writing the shared CommandHeader followed by caller-serialized
 * parameters into one string, then hands that string to RaiseRequset, which stores it on the
 * ICommandExample and fires OnRequseted. Excute only sends. ExcuteWithResult also reads
 * parser.Respond back, parses its leading header, compares it with the sent one and returns the
 * reader. Send works without an ICommandExample. All three paths use the same _header instance and
 * serialize on the parser object or, for Send, on a private lock.
 */
using System;
using Migrant;
using System.IO;

namespace Demo_Migrant
{
    public class DemoInvoker : ICommandInvoke
    {
        /// <summary>
        /// Written at the start of every command; callers change it through Header, because the
        /// reference itself never changes.
        /// </summary>
        private readonly CommandHeader _header = new CommandHeader();

        /// <summary>
        /// Guards Send only; Excute and ExcuteWithResult lock on the parser instead, so a Send can
        /// run at the same time as them.
        /// </summary>
        private readonly object _sendLock = new object();

        public CommandHeader Header
        {
            get
            {
                return _header;
            }
        }

        public void Excute<ParametersT>(ICommandExample parser, ParametersT parameter, Action<ParametersT, TextWriter> processParameter)
        {
            lock (parser)
            {
                var str = new System.Text.StringBuilder();

                using (TextWriter writer = new StringWriter(str))
                {
                    string text = null;

                    // Header text always precedes parameter text, and ExcuteWithResult reads the
                    // reply in the same header-first order.
                    Parser<CommandHeader>.Free.Write(writer, _header);
                    processParameter(parameter, writer);
                    text = str.ToString();
                    RaiseRequset(parser, text);
                }
            }
        }

        /// <summary>
        /// Matches when the 点菜机机号 values agree after ToInteger and the 类型码 values are equal; being
        /// static with two parameters, it is what the unqualified call in ExcuteWithResult binds
        /// to.
        /// </summary>
        static bool Equals(CommandHeader source, CommandHeader target)
        {
            return source.点菜机机号.ToInteger() == target.点菜机机号.ToInteger() &&
                source.类型码 == target.类型码;
        }

        public void RaiseRequset(ICommandExample wraper, string text)
        {
            if (wraper != null)
                wraper.Requset = text;
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot leave it null.
            var respond = OnRequseted;

            if (respond != null)
                respond(wraper, text);
        }

        public event Action<ICommandExample, string> OnRequseted;

        public TextReader ExcuteWithResult<ParametersT>(ICommandExample parser, ParametersT parameter, Action<ParametersT, TextWriter> processParameter)
        {
            lock (parser)
            {

                var str = new System.Text.StringBuilder();

                using (TextWriter writer = new StringWriter(str))
                {
                    string text = null;

                    Parser<CommandHeader>.Free.Write(writer, _header);
                    processParameter(parameter, writer);
                    text = str.ToString();
                    RaiseRequset(parser, text);

                    // The reply is whatever parser.Respond holds once RaiseRequset returns; the
                    // header is read from this same reader, so the caller continues from where
                    // that read stopped.
                    TextReader result = new StringReader(parser.Respond);
                    var respondeHeader = Parser<CommandHeader>.Free.ReadFirst(result);
                    respondeHeader.点菜机机号 = _header.点菜机机号;
                    // On a mismatch, throws InnerErrorException naming the expected and actual
                    // values, and the reader is not returned.
                    if (!Equals(respondeHeader, _header))
                        throw new InnerErrorException(string.Format("命令头不匹配!应当为{0}/{1},实际为{2}/{3}", _header.点菜机机号, _header.类型码, respondeHeader.点菜机机号, respondeHeader.类型码));
                    return result;
                }
            }
        }

        public void Send<ParametersT>(ParametersT parameter, Action<ParametersT, TextWriter> processParameter)
        {
            lock (_sendLock)
            {
                var str = new System.Text.StringBuilder();

                using (TextWriter writer = new StringWriter(str))
                {
                    string text = null;

                    Parser<CommandHeader>.Free.Write(writer, _header);
                    processParameter(parameter, writer);
                    text = str.ToString();
                    // Passing null means no Requset is stored, and OnRequseted handlers receive a
                    // null first argument.
                    RaiseRequset(null, text);
                }
            }
        }
    }
}
