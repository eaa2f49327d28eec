/*
 * Marks a property or parameter as a skipped field of the given length, backed by an
 * IgnoreConverter.
 */
namespace Migrant
{
    using System;
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 忽略
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class IgnoreAttribute : ItemAttribute
    {
        public IgnoreAttribute(int length)
            : base(new IgnoreConverter(length))
        {
        }
    }
}
