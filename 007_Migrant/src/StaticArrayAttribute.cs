/*
 * Marks a class, property, parameter or return value as a fixed-count array of the given element
 * type, via a StaticArrayConverter passed to the ArrayAttribute base.
 */
using System;

namespace Migrant
{
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 静态数组
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public class StaticArrayAttribute : ArrayAttribute
    {
        public StaticArrayAttribute(Type type, int count)
            : base(new StaticArrayConverter(type, count)) { }

    }
}
