using System;
using System.Security.Cryptography;
using System.Text;

namespace Id.Common.Crypto
{
    /// <summary>
    /// AES (Rijndael with 128-bit blocks) in CBC mode on base64 text; the key and the init vector
    /// are the UTF-8 bytes of their strings.
    /// </summary>
    public class RijndaelHelper
    {
        /// <summary>
        /// 16 characters.
        /// </summary>
        public string InitVector { get; set; }

        public string Decrypt(string cryptedText, string key)
        {
            using var aes = Create(key);
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cryptedText), aes.IV));
        }

        private Aes Create(string key)
        {
            var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = Encoding.UTF8.GetBytes(InitVector);
            return aes;
        }
    }
}
