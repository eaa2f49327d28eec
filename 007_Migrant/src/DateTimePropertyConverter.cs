/*
 * Text-side converter for DateTime properties: writing uses the "T" long-time pattern left-padded
 * with '0' to the field length, which never shortens a longer string, while reading always throws
 * InvalidOperationException.
 */
namespace Migrant
{
    using System;

    /// <summary>
    /// 时间属性转换器
    /// </summary>
    public class DateTimePropertyConverter : PropertyConverter<DateTime>
    {
        protected override DateTime InnerFrom(string value, int length)
        {
            throw new InvalidOperationException("不能将字符串转换为时间!");
        }

        protected override string InnerTo(DateTime value, int length)
        {
            //长度不够在前面补 '0'
            return value.ToString("T").PadLeft(length, '0');
        }
    }
}
