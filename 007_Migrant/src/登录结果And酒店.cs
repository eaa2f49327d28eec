/*
 * Wraps a single value as a serialisable block, a one-unit bool for 登录结果 and a 20-unit string for
 * 酒店. Implicit conversions let callers use either type as the plain value.
 */
using Microsoft.Win32;
using Migrant.Blocks.Base;

namespace Migrant
{
    /// <summary>
    /// 登录结果
    /// </summary>
    public class 登录结果
    {
        [Length(1)]
        public bool OK { set; get; }

        public static implicit operator 登录结果(bool value)
        {
            return new 登录结果() { OK = value };
        }
        /// <summary>
        /// Reads OK directly, so converting a null 登录结果 throws NullReferenceException.
        /// </summary>
        public static implicit operator bool(登录结果 value)
        {
            return value.OK;
        }

        public override string ToString()
        {
            return OK.ToString();
        }
    }

    /// <summary>
    /// 酒店
    /// </summary>
    public class 酒店
    {
        /// <summary>
        /// Length 20 fixes the field's size in the encoded block.
        /// </summary>
        [Length(20)]
        public string 名称 { set; get; }

        public static implicit operator 酒店(string value)
        {
            return new 酒店() { 名称 = value };
        }
        /// <summary>
        /// Reads 名称 directly, so a null 酒店 throws NullReferenceException instead of giving null.
        /// </summary>
        public static implicit operator string(酒店 value)
        {
            return value.名称;
        }

        /// <summary>
        /// Returns null when 名称 has not been set.
        /// </summary>
        public override string ToString()
        {
            return 名称;
        }
    }
}
