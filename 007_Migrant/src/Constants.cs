/*
 * Shared values: the gb2312 encoding used when reading the example and table text files, and
 * typeof(Array), used to reject array types.
 */
namespace Migrant
{
    using System;
    using System.Text;

    /// <summary>
    /// 常量定义
    /// </summary>
    public static class Constants
    {
        public const int Interval = 5000;

        public const int DefaultPackageLength = 800;

        public static readonly Encoding DefaultEncoding = Encoding.GetEncoding("gb2312");

        public static readonly Type ArrayType = typeof(Array);
    }
}
