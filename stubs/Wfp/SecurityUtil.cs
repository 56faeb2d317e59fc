// Stand-in for the ERP platform's WFPSecurity.SecurityUtil: a reversible cipher of its own
// (AES with a fixed key, Base64 text; the same input always gives the same output).
using System;
using System.Security.Cryptography;
using System.Text;

namespace WFPSecurity
{
    /// <summary>
    /// 加解密结果
    /// </summary>
    public class CryptResult
    {
        /// <summary>结果文本</summary>
        public string Value { get; private set; }

        internal CryptResult(string value) { Value = value; }
    }

    /// <summary>
    /// 敏感信息（手机、收货人）加解密（替身）
    /// </summary>
    public static class SecurityUtil
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("CallaTor-WFPSec!");

        /// <summary>加密</summary>
        public static CryptResult Encrypt(string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            return new CryptResult(Convert.ToBase64String(Transform(b, true)));
        }

        /// <summary>解密</summary>
        public static CryptResult Decrypt(string text)
        {
            return new CryptResult(Encoding.UTF8.GetString(Transform(Convert.FromBase64String(text), false)));
        }

        private static byte[] Transform(byte[] b, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = encrypt ? aes.CreateEncryptor(Key, Key) : aes.CreateDecryptor(Key, Key))
            {
                return t.TransformFinalBlock(b, 0, b.Length);
            }
        }
    }
}
