/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns 32 upper-case hex characters: 16 bytes,
 * two digits each.
 */
using System.Text;

namespace QuadeZo.Model
{
    public class MD5
    {
        /// <summary>
        /// 字符串的MD5值（十六进制）
        /// </summary>
        public string StrToMd(string Str)
        {
            // Fully qualified because, inside QuadeZo.Model, the name MD5 refers to this class.
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] retVal = md5.ComputeHash(Encoding.UTF8.GetBytes(Str));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }
    }
}
