using System;

namespace Migrant
{
    /// <summary>
    /// 逻辑或
    /// <para>相对class，该类参与相等比较</para>
    /// </summary>
    /// <typeparam name="T1">第一个类型</typeparam>
    /// <typeparam name="T2">第二个类型</typeparam>
    public class Or<T1, T2>
    {
        /// <summary>
        /// Holds a value of either type; IsT1ElseT2 tells which constructor or conversion set it.
        /// </summary>
        private readonly object _value;
        /// <summary>
        /// 判断是否有T1的值
        /// </summary>
        public bool IsT1ElseT2 { get; private set; }
        /// <summary>
        /// 构造是为了判断显示的转换
        /// <seealso cref="http://msdn.microsoft.com/zh-cn/library/bb384445.aspx"/>
        /// </summary>
        public object Value { get { return _value; } }
        /// <summary>
        /// 构造T1类型的逻辑或值
        /// </summary>
        /// <param name="value">值</param>
        public Or(T1 value)
        {
            _value = value;
            IsT1ElseT2 = true;
        }
        /// <summary>
        /// 构造T2类型的逻辑或值
        /// </summary>
        /// <param name="value">值</param>
        public Or(T2 value)
        {
            _value = value;
            IsT1ElseT2 = false;
        }
        /// <summary>
        /// 构造Or类型的逻辑或值
        /// </summary>
        /// <param name="value">值</param>
        public Or(Or<T2, T1> value)
        {
            // Swaps the type parameters: the same value is kept and the flag is inverted, so a T1
            // in Or<T2,T1> stays marked as T1.
            _value = value.Value;
            IsT1ElseT2 = !(value.IsT1ElseT2);
        }
        /// <summary>
        /// 获得T1的具体值，或者返回默认值
        /// </summary>
        /// <param name="defaultValue">默认值</param>
        /// <returns>获得T1的具体值，或者返回默认值</returns>
        public T1 GetValueOrDefaultOfT1(T1 defaultValue)
        {
            // A null value also falls back to the default even when the flag matches.
            return IsT1ElseT2 && _value != null ? (T1)_value : defaultValue;
        }
        /// <summary>
        /// 获得T2的具体值，或者返回默认值
        /// </summary>
        /// <param name="defaultValue">默认值</param>
        /// <returns>获得T2的具体值，或者返回默认值</returns>
        public T2 GetValueOrDefaultOfT2(T2 defaultValue)
        {
            return !IsT1ElseT2 && _value != null ? (T2)_value : defaultValue;
        }
        /// <summary>
        /// 获得T1的具体值
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        /// <returns>获得T1的具体值</returns>
        public T1 GetValueOrDefaultOfT1()
        {
            // Despite the name, this overload has no default; it throws when the other type is
            // held.
            if (IsT1ElseT2) return (T1)_value;
            throw new InvalidOperationException("Or的值类型为:" + typeof(T2));
        }
        /// <summary>
        /// 获得T2的具体值
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        /// <returns>获得T2的具体值</returns>
        public T2 GetValueOrDefaultOfT2()
        {
            if (!IsT1ElseT2) return (T2)_value;
            throw new InvalidOperationException("Or的值类型为:" + typeof(T1));
        }
        /// <summary>
        /// 隐身转换
        /// </summary>
        /// <param name="value">或的值</param>
        /// <returns>构造T1类型的或值</returns>
        public static implicit operator Or<T1, T2>(T1 value)
        {
            return new Or<T1, T2>(value);
        }
        /// <summary>
        /// 隐身转换
        /// </summary>
        /// <param name="value">或的值</param>
        /// <returns>构造T2类型的或值</returns>
        public static implicit operator Or<T1, T2>(T2 value)
        {
            return new Or<T1, T2>(value);
        }
        /// <summary>
        /// 隐身转换
        /// </summary>
        /// <param name="value">或的值</param>
        /// <returns>构造Or类型的或值</returns>
        public static implicit operator Or<T1, T2>(Or<T2, T1> value)
        {
            return new Or<T1, T2>(value);
        }
        /// <summary>
        /// GetHashCode方法的重新定义
        /// </summary>
        /// <returns>哈希码</returns>
        public override int GetHashCode()
        {
            // Hash and equality are taken from the wrapped value, so an Or equals the bare value
            // it holds, not another Or holding that value.
            return _value == null ? base.GetHashCode() : _value.GetHashCode();
        }
        /// <summary>
        /// Equals方法的重新定义
        /// </summary>
        /// <param name="value">待判断的object类型参数</param>
        /// <returns>如果当前的值等于指定的对象，则为true；否则为false</returns>
        public override bool Equals(object value)
        {
            // With a null value, only null counts as equal.
            if (_value == null) return value == null;
            return _value.Equals(value);
        }
        /// <summary>
        /// 获得该值的字符串
        /// </summary>
        /// <returns>值的字符串</returns>
        public override string ToString()
        {
            // Null prints as an empty string, never as null.
            if (_value == null) return string.Empty;
            return _value.ToString();
        }
    }
}
