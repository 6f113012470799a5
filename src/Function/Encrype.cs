/*
 * Encrypts text with AES under a key derived from a passphrase and returns it as Base64. DeText
 * reverses this and turns any failure into an empty string. The one-argument overloads use the
 * fixed Key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QuadeZo.Function
{
    /// <summary>
    /// 对称加密（AES），结果为Base64
    /// </summary>
    public class Encrype
    {
        private const string Key = "QuadeZo369";

        public string EnText(string Text)
        {
            return EnText(Text, Key);
        }

        public string EnText(string Text, string sKey)
        {
            // AES defaults to CBC with PKCS7 padding, so the output is whole 16-byte blocks: a
            // 5-byte text becomes 16 bytes, or 24 Base64 characters.
            using (ICryptoTransform t = Create(sKey).CreateEncryptor())
            {
                byte[] b = Encoding.UTF8.GetBytes(Text);
                return Convert.ToBase64String(t.TransformFinalBlock(b, 0, b.Length));
            }
        }

        public string DeText(string Text)
        {
            return DeText(Text, Key);
        }

        /// <summary>
        /// 解密，空串或不是用此密钥加密的文本返回空串
        /// </summary>
        public string DeText(string Text, string sKey)
        {
            // Bad Base64, null text and a wrong key (which breaks the padding) all end in the
            // catch and give "".
            try
            {
                using (ICryptoTransform t = Create(sKey).CreateDecryptor())
                {
                    byte[] b = Convert.FromBase64String(Text);
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(b, 0, b.Length));
                }
            }
            catch (Exception) { return ""; }
        }

        private Aes Create(string sKey)
        {
            Aes aes = Aes.Create();
            // The MD5 of the passphrase is 16 bytes, so AES runs with a 128-bit key, and the same
            // bytes also serve as the IV.
            byte[] k = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(sKey));
            aes.Key = k;
            aes.IV = k;
            return aes;
        }
    }
}
