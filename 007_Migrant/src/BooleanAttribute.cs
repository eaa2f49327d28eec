/*
 * Marks a property, parameter or return value as boolean by handing a new BooleanConverter to the
 * ItemAttribute base; one per target, not inherited.
 */
using System;

namespace Migrant
{
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 布尔类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class BooleanAttribute : ItemAttribute
    {
        public BooleanAttribute()
            : base(new BooleanConverter()) { }
    }
}
