/*
 * Download items whose text rows map one-to-one onto bits records: Parse reads Content as
 * fixed-length TextT rows into _source and converts each with Convert into _target, which it also
 * returns.
 */
namespace Migrant
{
    using System;
    using System.IO;

    /// <typeparam name="BitsT"></typeparam>
    /// <typeparam name="TextT"></typeparam>
    public abstract class DownloadItemOne2One<BitsT, TextT> : DownloadItem<BitsT, TextT>
        where TextT : class, new()
    {

        private readonly Converter<TextT, BitsT> _convert;

        protected abstract BitsT Convert(TextT source);

        protected DownloadItemOne2One()
        {
            // The Convert override is bound once as a Converter delegate for Array.ConvertAll.
            this._convert = this.Convert;
        }

        public override object Parse()
        {
            using (StringReader reader = new StringReader(this.Content))
            {
                this._source = Parser<TextT>.FixedLength.ReadAll(reader);
            }
            this._target = Array.ConvertAll(this._source, this._convert);
            return this._target;
        }
    }
}
