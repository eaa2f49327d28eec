/*
 * Base for one downloadable table. Init names it and builds the BusinessDataAccessor for its
 * address range, the table text is loaded into Content from TXT\{name}表.TXT under the root path, a
 * subclass's Parse fills _source and _target, and Ready4Write and Write hand _target to the
 * accessor. Init must come first and Parse must run before Ready4Write or GetHints, since they use
 * the fields it sets.
 */
namespace Migrant
{
    using System.Collections.Generic;
    using System.IO;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 下载项
    /// </summary>
    /// <typeparam name="BitsT"></typeparam>
    /// <typeparam name="TextT"></typeparam>
    public abstract class DownloadItem<BitsT, TextT> : IDownloadItem
        where TextT : class, new()
    {
        public const string Format = @"TXT\{0}表.TXT";

        private string _textName;

        private BusinessDataAccessor _businessDataAccessor;

        protected TextT[] _source;

        protected BitsT[] _target;
        #region IDownloadItem 成员

        /// <summary>
        /// Builds the file name from Format and the accessor from the address range and array
        /// converter; calling it again replaces both.
        /// </summary>
        public void Init(string name, int imageIndex, int startAddress, int endAddress, IObject2BitsConvert arrayConverter)
        {
            ImageIndex = imageIndex;
            Name = name;
            this._textName = string.Format(Format, name);
            this._businessDataAccessor = new BusinessDataAccessor(startAddress, endAddress, arrayConverter, Name);
        }

        public string Name { get; private set; }
        public int ImageIndex { get; private set; }

        public void GetContent()
        {
            using (StreamReader reader = new StreamReader(Tools.AppendRootPath(this._textName), Constants.DefaultEncoding))
            {
                this.Content = reader.ReadToEnd();
            }
        }

        public string Content { get; set; }

        /// <summary>
        /// Reads the same file as GetContent but also keeps the text as Example.
        /// </summary>
        public void GetExample()
        {
            using (StreamReader reader = new StreamReader(Tools.AppendRootPath(this._textName), Constants.DefaultEncoding))
            {
                var text = reader.ReadToEnd();
                this.Content = text;
                this.Example = text;
            }
        }

        public string Example { get; private set; }

        public abstract object Parse();

        public void Ready4Write(IDownloadRaiser raiser)
        {
            this._businessDataAccessor.Ready4Write(raiser, this._target);
        }

        public int DataLength
        {
            get { return this._businessDataAccessor.DataLength; }
        }

        public void Write(IAccessing accessor, IDownloadRaiser raiser, Accessor theAccessor, IDownloadSwitch downloadSwitch)
        {
            this._businessDataAccessor.Write(accessor.SerialPortAccessor, raiser, theAccessor, downloadSwitch);
        }

        public bool Selected
        {
            get;
            set;
        }

        #endregion
        /// <summary>
        /// Lazy: each source record's ToString is produced only as the result is enumerated, so
        /// _source is read at that time, not when GetHints is called.
        /// </summary>
        public IEnumerable<string> GetHints()
        {
            foreach (var item in this._source)
            {
                yield return item.ToString();
            }
        }
        public override string ToString()
        {
            return this.Name;
        }

        public virtual void Clear()
        {
        }
    }
}
