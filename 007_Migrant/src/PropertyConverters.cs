/*
 * Maps a property's Type to the IPropertyConverter that handles it. Instance comes preloaded with
 * the stock converters. The indexer returns null for a type with no converter, so callers must
 * check the result.
 */
using System;
using System.Collections.Generic;
namespace Migrant
{
    public class PropertyConverters
    {
        /// <summary>
        /// Each converter here must report a distinct Type. A duplicate would make the dictionary
        /// Add throw while Instance is built, and the type would then fail to initialize.
        /// </summary>
        public static readonly PropertyConverters Instance = new PropertyConverters(
                new CodeOrStringPropertyConverter(),
                new DateTimePropertyConverter(),
                new DigitalsPropertyConverter(),
                new TextWithLatinDigitalAndSpacePropertyConverter(),
                new MixedCodePropertyConverter(),
                new MnemonicCodePropertyConverter(),
                new CodePropertyConverter(),
                new HintPropertyConverter(),
                new BooleanPropertyConverter(),
                new StringPropertyConverter(),
                new IntegerPropertyConverter(),
                new LongIntegerPropertyConverter(),
                new DecimalPropertyConverter(),
                new NullabeDecimalPropertyConverter()
            );

        public PropertyConverters(params IPropertyConverter[] converters)
        {
            // _converters is ready here even though it is declared below, because field
            // initializers run before the constructor body.
            foreach (var converter in converters)
                Add(converter);
        }

        private readonly Dictionary<Type, IPropertyConverter> _converters = new Dictionary<Type, IPropertyConverter>();
        private void Add(IPropertyConverter converter)
        {
            _converters.Add(converter.Type, converter);
        }

        public IPropertyConverter this[Type type]
        {
            get
            {
                // Only an exact type match is found. A base type or interface of the requested
                // type is not searched.
                return _converters.ContainsKey(type) ? _converters[type] : null;
            }
        }
    }
}
