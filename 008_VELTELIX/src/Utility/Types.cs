namespace VELTELIX
{
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// State of a command sent to the POS program while the worker waits for its reply.
    /// </summary>
    public enum EnumRunStatus
    {
        Wait,
        Success,
        Failure
    }

    public delegate void WriteLogCallback(string s);

    public class Params
    {
        /// <summary>
        /// The POS vendors whose command layouts and replies the bridge knows.
        /// </summary>
        public enum OEM
        {
            中软,
            金蝶食神,
            正品贵德,
            科脉天天饮食,
            上海科林,
            珠海星际通,
            杭州青航科技,
            星火科技,
            安讯恒星,
            天子星,
            大连拓天科技,
            四川迈进,
            三度金字招牌,
            callerio,
            ixtevel,
            lannenex,
            quaretro,
            garrovan,
            ixvenex
        }
    }

    /// <summary>
    /// Key/value settings of the bridge in the current user's registry (Mono keeps them in its
    /// own registry store under the user's home).
    /// </summary>
    public class Reg
    {
        private const string KeyName = @"Software\WX";

        /// <summary>
        /// Returns null when the value has never been written.
        /// </summary>
        public string Read(string key)
        {
            using (var rk = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                return rk?.GetValue(key) as string;
            }
        }

        public void Write(string key, string value)
        {
            using (var rk = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                rk.SetValue(key, value ?? "");
            }
        }
    }

    /// <summary>
    /// Cuts and pads text by its width in bytes of the ANSI code page (Encoding.Default), the
    /// width the POS program counts in its fixed columns, without splitting a character.
    /// </summary>
    public static class StringExt
    {
        public static string bSubstring(string s, int bytes)
        {
            var sb = new StringBuilder();
            var count = 0;
            foreach (var c in s ?? "")
            {
                count += Encoding.Default.GetByteCount(c.ToString());
                if (count > bytes) break;
                sb.Append(c);
            }

            return sb.ToString();
        }

        public static string bPadRight(string s, int bytes)
        {
            s = s ?? "";
            var pad = bytes - Encoding.Default.GetByteCount(s);
            return pad > 0 ? s + new string(' ', pad) : s;
        }
    }
}

namespace VELTELIX.Business
{
    /// <summary>
    /// Params under the name that FrmMain3.RepliesAndAutoSend.cs aliases.
    /// </summary>
    public class Params : VELTELIX.Params
    {
    }
}
