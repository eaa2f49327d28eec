// Stand-in for the outside library ELMEVEX.Framework (not served by any registry): only the
// members that 005_melvaTorManagementWeb and 006_iMenuWcfService call, written from their callers.
// The MD5 hash is E0571.Framework's, so 005 and 006 store and compare the same format.

namespace ELMEVEX.Framework.IO
{
    public static class Directory
    {
        /// <summary>Creates the folder (and its parents) when it does not exist; every caller passes false.</summary>
        public static void CreateDirectory(string path, bool flag)
        {
            E0571.Framework.IO.Directory.CreateDirectory(path, flag);
        }
    }
}

namespace ELMEVEX.Framework.Security
{
    public static class Md5
    {
        public static string MD5(string input)
        {
            return E0571.Framework.Security.Md5.MD5(input);
        }
    }
}

namespace ELMEVEX.Framework.Common
{
    /// <summary>Language bits of a LanguageFlag column (SiteConfig.GetLanguageFlag uses the same values).</summary>
    public enum LanguageType
    {
        cn = 1,
        en = 2,
        fr = 4,
        jp = 8,
        kr = 16
    }
}

// Namespaces that the callers import without using a member of them.
namespace ELMEVEX.Framework { internal static class NamespaceMarker { } }
namespace ELMEVEX.Framework.Core { internal static class NamespaceMarker { } }
namespace ELMEVEX.Framework.Data { internal static class NamespaceMarker { } }
