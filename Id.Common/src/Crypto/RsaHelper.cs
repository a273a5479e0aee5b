using System;
using System.Security.Cryptography;
using System.Text;

namespace Id.Common.Crypto
{
    /// <summary>
    /// RSA with PKCS#1 v1.5 padding on base64 text; keys are given as XML or PEM.
    /// </summary>
    public class RsaHelper
    {
        public string DecryptText(string cryptedText, string privateKey)
        {
            using var rsa = Load(privateKey);
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(cryptedText), RSAEncryptionPadding.Pkcs1));
        }

        private static RSA Load(string key)
        {
            var rsa = RSA.Create();
            if (key.TrimStart().StartsWith("<"))
            {
                rsa.FromXmlString(key);
            }
            else
            {
                rsa.ImportFromPem(key);
            }

            return rsa;
        }
    }
}
