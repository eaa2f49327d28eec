/*
 * Base for commands that decode their request parameters from bytes and execute through an
 * ICommandInvoke. The constructor picks converters from the generic type arguments, GetArguments
 * decodes the parameters starting at byte 8, and Invoke resets the waiting flag before dispatching
 * to the typed Invoke. Static helpers read boolean flags and text from a response reader, and
 * GetExample loads request and response samples named after the command.
 */
namespace Migrant
{
    using System;
    using System.Text;
    using System.IO;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 表示一个命令及其参数解析器
    /// </summary>
    /// <typeparam name="ParametersBitsT">参数类型--原始</typeparam>
    /// <typeparam name="ResultBitsT">返回值的类型--原始</typeparam>
    public abstract class CommandParser<ParametersBitsT, ResultBitsT> : ICommandParser, ICommandExample
    {
        protected abstract ResultBitsT Invoke(ICommandInvoke task, ParametersBitsT parameters);

        /// <summary>
        /// Array types are rejected for both type arguments, so parameters and results are always
        /// single records.
        /// </summary>
        protected CommandParser()
        {
            var type = typeof(ParametersBitsT);
            if (Constants.ArrayType.IsAssignableFrom(type))
                throw new CommandReturnValueDefinitionException(type, "不能解析类型System.Array");
            ParametersConverter = new CompositeItemConverter(type);

            var rtype = typeof(ResultBitsT);
            if (Constants.ArrayType.IsAssignableFrom(rtype))
                throw new CommandReturnValueDefinitionException(rtype, "不能解析类型System.Array");
            // Each check asks whether the result type can hold the value, so their order matters:
            // an object result already matches string and gets ReturnStringConverter, and any type
            // matching none of the three falls through to CompositeItemConverter.
            if (rtype.IsAssignableFrom(typeof(string)))
                ReturnValueConverter = new ReturnStringConverter();
            else if (rtype.IsAssignableFrom(typeof(DateTime)))
                ReturnValueConverter = new BCDDateTime7Converter();
            else if (rtype.IsAssignableFrom(typeof(DateTimeAndHint)))
                ReturnValueConverter = new BCDDateTime7AndHintConverter();
            else
                ReturnValueConverter = new CompositeItemConverter(rtype);
        }

        public void GetExample()
        {
            // Paths are relative, under TXT in the current directory, and read as gb2312; Requset
            // is cleared while Respond is set to the sample response.
            using (StreamReader reader = new StreamReader(string.Format("TXT\\Request_{0}.text", Name), Constants.DefaultEncoding))
            {
                this.Requset = string.Empty;
                RequsetExample = reader.ReadToEnd();
            }

            using (StreamReader reader = new StreamReader(string.Format("TXT\\Respond_{0}.text", Name), Constants.DefaultEncoding))
            {
                var text = reader.ReadToEnd();
                this.RespondExample = text;
                this.Respond = text;
            }
        }
        /// <summary>
        /// 返回值转换器
        /// </summary>
        public IObject2BitsConvert ReturnValueConverter { get; private set; }

        /// <summary>
        /// 参数转换器
        /// </summary>
        public IBits2ParameterConvert ParametersConverter { get; private set; }

        /// <summary>
        /// 获取命令的参数
        /// </summary>
        /// <exception cref="ConvertBytesException"></exception>
        /// <exception cref="FormatException"></exception>
        public object GetArguments(Code address, int dataLength, byte[] request)
        {
            // Parameters begin at byte 8 and may span dataLength bytes, so e.g. dataLength 10
            // allows decoding up to index 18.
            int startIndex = 8;
            int endIndex = 8 + dataLength;
            try
            {
                object parameters;
                var converter = this.ParametersConverter;
                // Each decoded value that is itself an IBits2ObjectConvert becomes the next
                // converter and is read right after the previous one; the first value that is not
                // one ends the chain and is returned.
                do
                {
                    parameters = converter.ConvertBits2Object(address, startIndex, startIndex + converter.Length - 1, request);
                    startIndex += converter.Length;
                    // A chain running past endIndex throws here; that FormatException is caught
                    // below and rewrapped as ConvertBytesException.
                    if (startIndex > endIndex)
                        throw new FormatException(
                            string.Format("要解析的命令{0}的参数的长度超过了数组的长度{1}!", Name, endIndex));
                    converter = parameters as IBits2ObjectConvert;
                } while (converter != null);

                return parameters;
            }
            catch (ConvertBytesException err)
            {
                #region 调试输出

                var builder = new StringBuilder();
                builder.AppendLine();

                for (int i = 8, j = 0; i < endIndex; i++)
                {
                    builder.AppendFormat("{0:X2} ", request[i]);
                    j++;
                    if (j % 32 == 0)
                        builder.AppendLine();
                }

                #endregion
                // Conversion errors are rethrown with the command name and the original message
                // only.
                throw new ConvertBytesException(string.Format("解析命令{0}的参数时发生错误!Hint:{1}", Name, err.Message));
            }
            catch (Exception err)
            {
                // Any other error is wrapped with its full text and kept as inner exception.
                throw new ConvertBytesException(string.Format("解析命令{0}的参数时发生错误!Hint:{1}", Name, err), err);
            }
        }

        public byte BitsCode { get; set; }
        public string TextCode { get; set; }
        public string Name { get; set; }
        public string RequsetExample { get; private set; }
        public string RespondExample { get; private set; }
        public string Requset { get; set; }
        public string Respond { get; set; }

        public object Invoke(ICommandInvoke task, object parameters)
        {
            // Resetting Waitting first keeps the previous response's flag from carrying over; the
            // cast throws InvalidCastException when parameters has the wrong type.
            this.Waitting = this.DefaultWaitting;
            return this.Invoke(task, (ParametersBitsT)parameters);
        }

        protected static void Parse<ParameterT>(ParameterT parameters, TextWriter writer)
            where ParameterT : class, new()
        {
            // A single record is written as a one-element array through Parser<ParameterT>.Free.
            Parser<ParameterT>.Free.Write(writer, new ParameterT[] { parameters });
        }

        /// <summary>
        /// Static in a generic class, so it is shared by every command of the same closed type;
        /// GetOneBoolean locks it around each read.
        /// </summary>
        private static readonly char[] _Buffer = new char[2];

        protected static bool GetOneBoolean(TextReader reader)
        {
            char c;
            lock (_Buffer)
            {
                // Two characters are consumed per flag but only the first is judged: '1' is true,
                // '0' is false, and anything else throws ParseTextException.
                reader.Read(_Buffer, 0, 2);
                c = _Buffer[0];
                switch (c)
                {
                    case '1':
                        return true;
                    case '0':
                        return false;
                    default:
                        throw new ParseTextException(string.Format(
                            "表示Boolean的字符串只能为\"0\"或\"1\"!,而不能为\"{0}\"!", c));
                }
            }
        }

        protected static string GetAll(TextReader reader)
        {
            string r = reader.ReadToEnd();
            return string.IsNullOrEmpty(r) ? string.Empty : r;
        }

        protected static string GetLine(TextReader reader)
        {
            // ReadLine returns null at the end of input; that becomes string.Empty so callers
            // never see null.
            string r = reader.ReadLine();
            return string.IsNullOrEmpty(r) ? string.Empty : r;
        }

        /// <summary>
        /// 指定命令是否等待应答,默认为<c>true</c>
        /// </summary>
        public bool DefaultWaitting { get; protected set; }

        /// <summary>
        /// 指定当前命令是否等待应答,默认为<c>true</c>
        /// </summary>
        public bool Waitting { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
