/*
 * Base for field attributes: each carries the converter its subclass constructor creates, with at
 * most one per target and no inheritance to derived members.
 */
namespace Migrant
{
    using System;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 域属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public abstract class ItemAttribute : Attribute
    {
        public IItemConvert Converter { get; private set; }

        protected ItemAttribute(IItemConvert _converter)
        {
            this.Converter = _converter;
        }
    }
}
