using System;
using System.Net;
using System.Text;

namespace iMenuWcfService.Helper
{
    public class Http
    {
        /// <summary>
        /// GET the url and return the body as UTF-8 text.
        /// </summary>
        public static string HttpGet(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
