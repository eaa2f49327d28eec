/*
 * Declares the converter contracts between byte buffers and objects. Readers report a fixed Length
 * and decode from a start index, writers encode a value at a start index and return the bytes
 * written, and IItemConvert joins both directions.
 */
namespace Migrant.BitsConverter.Converters
{
    using System;

    /// <summary>
    /// 从字节数组中读取参数的转换器
    /// </summary>
    public interface IBits2ParameterConvert
    {
        int Length { get; }

        object ConvertBits2Object(Code address, int startIndex, int endIndex, byte[] request);
    }

    /// <summary>
    /// 从字节数组中读取对象的转换器
    /// </summary>
    public interface IBits2ObjectConvert : IBits2ParameterConvert
    {
        Type Type { get; }

        object ConvertBits2Object(int startIndex, byte[] request);
    }

    /// <summary>
    /// 将对象写入字节数组的转换器,返回写入的字节数
    /// </summary>
    public interface IObject2BitsConvert
    {
        Type Type { get; }

        int ConvertObject2Bits(object value, int startIndex, byte[] request);
    }

    /// <summary>
    /// 双向的域转换器
    /// </summary>
    public interface IItemConvert : IBits2ObjectConvert, IObject2BitsConvert
    {
        /// <summary>
        /// Both parent interfaces declare Type, so redeclaring it here gives IItemConvert a single,
        /// unambiguous Type.
        /// </summary>
        new Type Type { get; }

        new int Length { get; }
    }
}
