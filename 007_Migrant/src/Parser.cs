/*
 * Converts between text lines and instances of T using a field layout built once per parser from
 * T's properties. Each usable property becomes a field with a converter and a width in encoded
 * bytes, in the order GetProperties returns. Write renders every field at exactly its width and
 * joins the fields with the separator. The read methods slice each non-blank line by byte offsets
 * and hand every slice to its field's converter. Conversion errors are rethrown with the instance
 * or line and the property attached.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace Migrant
{
    /// <summary>
    /// 负责将文本行和类实例相互转换的类
    /// </summary>
    /// <typeparam name="T">需要相互转换的类型</typeparam>
    public class Parser<T> where T : class, new()
    {
        /// <summary>
        /// 述该类型中成员对应的类型转换器以及它们在文本行中的长度信息
        /// </summary>
        private class Meta
        {
            public Meta(IPropertyConverter converter, PropertyInfo property, int length)
            {
                Converter = converter;
                Length = length;
                Property = property;
            }

            public IPropertyConverter Converter { get; private set; }

            public PropertyInfo Property { get; private set; }

            public int Length { get; private set; }
        }

        /// <summary>
        /// 自由格式的转换器
        /// </summary>
        public static Parser<T> Free { get; private set; }

        /// <summary>
        /// 固定格式的转换器
        /// </summary>
        public static Parser<T> FixedLength { get; private set; }

        private readonly Meta[] _metas;
        private readonly int _minLength, _maxLength;
        private readonly string _separator;

        /// <summary>
        /// Free joins fields with one space and FixedLength with nothing. Because the static
        /// constructor builds both, a T with no usable member makes the type initializer throw on
        /// the first use of Parser&lt;T&gt;.
        /// </summary>
        static Parser()
        {
            Free = new Parser<T>(" ");
            FixedLength = new Parser<T>(string.Empty);
        }

        /// <summary>
        /// 构造一个转换器
        /// </summary>
        /// <param name="separator">字段之间的分隔符</param>
        public Parser(string separator)
        {
            Type type = typeof(T);

            _separator = separator;

            var metaList = new List<Meta>();
            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                // Only properties with both accessors qualify, because To reads each field and
                // From writes it.
                if (!property.CanRead || !property.CanWrite) continue;

                Type propertyType = property.PropertyType;
                IPropertyConverter converter = PropertyConverters.Instance[propertyType];

                // Without a registered converter, a property is kept only if it is an Int32-based
                // enum, which gets an EnumPropertyConverter; any other type is left out without an
                // error.
                if (converter == null)
                {
                    if (propertyType.IsEnum && Enum.GetUnderlyingType(propertyType).Equals(typeof(Int32)))
                        converter = new EnumPropertyConverter(propertyType);
                    else continue;
                }

                var attr = (LengthAttribute)Attribute.GetCustomAttribute(property, typeof(LengthAttribute));
                // Properties without a LengthAttribute are skipped too; the attribute's value is
                // the field's width in encoded bytes.
                if (attr == null) continue;

                _maxLength += attr.Value;

                metaList.Add(new Meta(converter, property, attr.Value));
            }

            _metas = metaList.ToArray();

            if (_metas.Length < 1) throw new ApplicationException(string.Format("类型 {0} 中未发现有效成员!", type));

            // The last field may be shorter than its declared width. Example: widths 4, 2 and 6
            // with separator " " give max 12 + 2 = 14 and min 14 - 6 = 8.
            _maxLength += (_metas.Length - 1) * _separator.Length;
            _minLength = _maxLength - _metas[_metas.Length - 1].Length;
        }

        /// <summary>
        /// 将实例转换为文本格式
        /// </summary>
        /// <param name="value">待转换的实例</param>
        /// <returns>转换后的文本行</returns>
        private string To(T value)
        {
            string[] strings = new string[_metas.Length];
            for (int i = 0; i < _metas.Length; ++i)
            {
                Meta meta = _metas[i];
                string fieldText = ToProperty(meta, value);
                // Empty field text is rejected before the length check, so every field must render
                // to exactly its width.
                if (string.IsNullOrEmpty(fieldText))
                    throw new ParseObjece2TextException(value, meta.Property, "字段的文本不能为空!");

                // Width is measured in bytes of Constants.DefaultEncoding, not in characters, so a
                // character that encodes to several bytes uses up several.
                int textLength = Constants.DefaultEncoding.GetByteCount(fieldText);
                CheckTextLength(meta, value, textLength, fieldText);
                strings[i] = fieldText;
            }

            return string.Join(_separator, strings);
        }

        private static string ToProperty(Meta meta, T value)
        {
            try
            {
                object propertyValue = meta.Property.GetValue(value, null);
                return meta.Converter.To(propertyValue, meta.Length);
            }
            catch (Exception error)
            {
                throw new ParseObjece2TextException(value, meta.Property, error.Message, error);
            }
        }

        /// <summary>
        /// 将实例逐行写入文本
        /// </summary>
        /// <param name="writer">写入的目标</param>
        /// <param name="targets">待写入的实例</param>
        public void Write(System.IO.TextWriter writer, params T[] targets)
        {
            foreach (T value in targets)
            {
                writer.WriteLine(To(value));
            }
        }

        private static void CheckTextLength(Meta meta, T value, int length, string fieldText)
        {
            if (length != meta.Length)
                throw new ParseObjece2TextException(value, meta.Property,
                   string.Format("字段的文本长度不正确应当为{0}实际为{1}!FiledText:{2}", meta.Length, length, fieldText));
        }

        /// <summary>
        /// 将一个实例从文本转换为对象
        /// </summary>
        /// <param name="text">待转换的文本行</param>
        /// <returns>转换后的实例</returns>
        private T From(string text)
        {
            T value = new T();
            byte[] buffer = Constants.DefaultEncoding.GetBytes(text);
            int textLength = buffer.Length;
            // The byte length must lie in [min, max]; only the last field can absorb the
            // difference.
            if (textLength < _minLength || _maxLength < textLength)
            {
                throw new TextLengthException(string.Format("文本\"{0}\"长度长度必须在[{1},{2}]之间,实际为{3}!",
                    text, _minLength, _maxLength, textLength));
            }

            int index = 0;
            for (int i = 0; i < _metas.Length; ++i)
            {
                Meta meta = _metas[i];
                // Fields are sliced by byte offset. The last field takes whatever bytes remain,
                // and its actual length is passed to the converter.
                int length = i == _metas.Length - 1 ? textLength - index : meta.Length;
                string fieldText = Constants.DefaultEncoding.GetString(buffer, index, length);

                FormProperty(meta, value, text, fieldText, length);

                // The offset skips the declared width plus the separator's length; the separator's
                // own bytes are never checked.
                index += meta.Length + _separator.Length;
            }

            return value;
        }

        private static void FormProperty(Meta meta, T value, string text, string fieldText, int textLength)
        {
            try
            {
                // Converter or setter errors are rethrown as ParseText2ObjeceException, carrying
                // the whole line, the field text and the property.
                object propertyValue = meta.Converter.From(fieldText, textLength);
                meta.Property.SetValue(value, propertyValue, null);
            }
            catch (Exception error)
            {
                throw new ParseText2ObjeceException(text, fieldText, meta.Property, error.Message, error);
            }
        }

        /// <summary>
        /// 读取所有内容
        /// </summary>
        /// <param name="reader">需要读取的数据源</param>
        /// <returns></returns>
        public T[] ReadAll(System.IO.TextReader reader)
        {
            var list = new List<T>();
            while (true)
            {
                string text = reader.ReadLine();
                if (text == null) break;

                // Blank lines are skipped, and Sleep(TimeSpan.Zero) yields the thread after every
                // line read.
                if (text.Length > 0) list.Add(From(text));

                Thread.Sleep(TimeSpan.Zero);
            }
            return list.ToArray();
        }

        /// <summary>
        /// 读取且仅读取一行
        /// </summary>
        /// <param name="reader">需要读取的数据源</param>
        /// <returns></returns>
        public T ReadOne(System.IO.TextReader reader)
        {
            // Reads the reader to its end, so ReadOne demands exactly one non-blank line and
            // throws TextLinesException for zero or several.
            T[] result = ReadAll(reader);
            if (result.Length != 1)
                throw new TextLinesException(1, result.Length);

            return result[0];
        }

        /// <summary>
        /// 读取第一行
        /// </summary>
        /// <param name="reader">需要读取的数据源</param>
        /// <returns></returns>
        public T ReadFirst(System.IO.TextReader reader)
        {
            while (true)
            {
                string text = reader.ReadLine();
                // Unlike ReadOne, stops at the first non-blank line and leaves the rest unread;
                // reaching the end first throws MissingTextException.
                if (text == null) throw new MissingTextException();

                if (text.Length > 0) return From(text);

                Thread.Sleep(TimeSpan.Zero);
            }
        }
    }
}
