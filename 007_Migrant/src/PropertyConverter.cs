/*
 * Generic bridge from the object-typed IPropertyConverter to typed InnerFrom and InnerTo, with
 * Type reporting T. To casts the value to T, so a wrong type throws InvalidCastException and a
 * null for a value type throws NullReferenceException.
 */
namespace Migrant
{
    using System;

    /// <summary>
    /// 属性转换器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class PropertyConverter<T> : IPropertyConverter
    {
        protected abstract T InnerFrom(string value, int length);
        protected abstract string InnerTo(T value, int length);


        #region IPropertyConverter 成员

        public Type Type
        {
            get
            {
                return typeof(T);
            }
        }

        public object From(string value, int length)
        {
            return this.InnerFrom(value, length);
        }

        public string To(object value, int length)
        {
            return this.InnerTo((T)value, length);
        }

        #endregion
    }
}
