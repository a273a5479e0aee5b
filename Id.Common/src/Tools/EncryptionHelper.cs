/*
 * Encrypts and decrypts text with AES in CBC mode with PKCS7 padding, a new random IV for each
 * call and a key taken from the UTF-8 bytes of a string. The output is Base64 of the 16-byte IV
 * followed by the ciphertext, and decryption splits that layout back apart.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Id.Common.Tools
{
    public static class EncryptionHelper
    {
        public static string EncryptString(string key, string plainText)
        {
            // Empty input gives empty output without encrypting; DecryptString maps empty back to
            // empty.
            if (string.IsNullOrEmpty(plainText))
            {
                return string.Empty;
            }

            using var aesAlg = Aes.Create();
            // AES takes 16, 24 or 32 key bytes, so the key string must encode to one of those
            // lengths; otherwise setting Key throws.
            aesAlg.Key = Encoding.UTF8.GetBytes(key);
            aesAlg.GenerateIV();
            var iv = aesAlg.IV;

            aesAlg.Padding = PaddingMode.PKCS7;
            aesAlg.Mode = CipherMode.CBC;

            var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            byte[] encrypted;
            using (var msEncrypt = new MemoryStream())
            {
                using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                using (var swEncrypt = new StreamWriter(csEncrypt))
                {
                    swEncrypt.Write(plainText);
                }

                // The crypto stream is disposed above before this read, which writes the final
                // padded block into the memory stream.
                encrypted = msEncrypt.ToArray();
            }

            return Convert.ToBase64String(iv.Concat(encrypted).ToArray());
        }

        public static string DecryptString(string key, string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return string.Empty;
            }

            var bytes = Convert.FromBase64String(cipherText);

            // The first 16 bytes are the IV, per the layout EncryptString writes; shorter input
            // throws from AsSpan.
            var iv = bytes.AsSpan(0, 16);
            var buffer = bytes.AsSpan(16);

            // Aes defaults to CBC mode with PKCS7 padding, matching what EncryptString sets.
            using var aesAlg = Aes.Create();
            aesAlg.Key = Encoding.UTF8.GetBytes(key);
            aesAlg.IV = iv.ToArray();

            var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            using var msDecrypt = new MemoryStream(buffer.ToArray());
            using var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
            using var srDecrypt = new StreamReader(csDecrypt);

            return srDecrypt.ReadToEnd();
        }
    }
}
