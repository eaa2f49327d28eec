// Stand-in for the outside library E0571.Framework (not served by any registry): only the
// members that 005_melvaTorManagementWeb (and 006_iMenuWcfService) call, written from their callers.
// Md5.MD5 is the one password-hash format of the project; ELMEVEX.Framework.Security.Md5 calls it.
using System.Security.Cryptography;
using System.Text;

namespace E0571.Framework.IO
{
    public static class Directory
    {
        /// <summary>Creates the folder (and its parents) when it does not exist; every caller passes false.</summary>
        public static void CreateDirectory(string path, bool flag)
        {
            System.IO.Directory.CreateDirectory(path);
        }
    }
}

namespace E0571.Framework.Security
{
    public static class Md5
    {
        /// <summary>32 lower-case hex digits of the MD5 of the UTF-8 bytes (column PassHash varchar(32)).</summary>
        public static string MD5(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
                var sb = new StringBuilder(32);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}

// Namespaces that the callers import without using a member of them.
namespace E0571.Framework { internal static class NamespaceMarker { } }
namespace E0571.Framework.Web { internal static class NamespaceMarker { } }
namespace E0571.Framework.Security.Permission { internal static class NamespaceMarker { } }
