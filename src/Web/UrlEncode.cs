/*
 * Percent-encodes text as UTF-8 for use in a URL, turning spaces into '+'.
 */
using System.Web;

namespace QuadeZo.Web
{
    public class UrlEncode
    {
        /// <summary>
        /// URL编码
        /// </summary>
        public static string UrlToEncode(string Url)
        {
            return HttpUtility.UrlEncode(Url);
        }
    }
}
