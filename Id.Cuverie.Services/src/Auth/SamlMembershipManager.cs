/*
 * Validates a login whose password is an encrypted identity token rather than a plain secret. The
 * password decodes from Base64 to JSON holding an RSA-encrypted symmetric key and a
 * Rijndael-encrypted thumbprint. The key is decrypted with the embedded private key and then
 * decrypts the thumbprint into identity JSON. That identity must carry the expected internal GUID
 * and the same user name before the user is looked up through the Windows single sign-on path.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Crypto;
using BriroDor.Base;

namespace Id.Cuverie.Services.Auth
{
    public class SamlMembershipManager : IMembershipManager
    {
        public async Task<UserDescription> ValidateUser(IDalCuverie dal, string user, string pass)
        {
            var id = JsonSerializer.Deserialize<UserIdentityThumbprint>(GetJson(pass));
            // A token whose key differs from the fixed GUID is rejected with null rather than an
            // exception.
            if (!Equals(id.InternalKey, InternalGuidKey))
                return null;

            // Ordinal, case-sensitive comparison: the requested name must exactly match the name
            // inside the decrypted token.
            if (string.Equals(user, id.UserName))
            {
                var u = new SsoWindowsCuveProUser(((IDalWrapper)dal).Dal);
                // The domain is passed as empty, and this lookup also returns null unless SSO is
                // configured as Windows.
                var theUser = await u.GetUser("", user);

                if (theUser == null)
                    return null;

                return new UserDescription { Identifier = theUser.CODUTI_UT, DisplayName = theUser.NOMUTI_UT, ShortName = theUser.NOMTRI_UT };
            }


            return null;
        }

        private string GetJson(string pass)
        {
            // Malformed Base64 or JSON throws here; under MultiMembershipManager that failure is
            // logged and treated as no match.
            var encoded = Convert.FromBase64String(pass);
            var password = JsonSerializer.Deserialize<Password>(Encoding.UTF8.GetString(encoded));

            return GetJsonRepresentation(password.CryptedThumbprint, password.Key);
        }

        private string GetJsonRepresentation(string cryptedContent, string cryptedKey)
        {
            var rsa = new RsaHelper();
            var key = rsa.DecryptText(cryptedKey, PrivateKey);
            
            var decryptor = new RijndaelHelper{InitVector = CryptInitVector};
            return decryptor.Decrypt(cryptedContent, key);
        }

        private class UserIdentityThumbprint
        {
            [JsonPropertyName("userName")]
            public string UserName { get; set; }

            [JsonPropertyName("samlNameId")]
            public string SamlNameId { get; set; }

            [JsonPropertyName("samlToken")]
            public string SamlToken { get; set; }

            [JsonPropertyName("key")]
            public Guid InternalKey { get; set; }
        }

        private class Password
        {
            [JsonPropertyName("thumbprint")]
            public string CryptedThumbprint { get; set; }

            [JsonPropertyName("key")]
            public string Key { get; set; }
        }

        private enum ContentPart { None, Key, Content }

        private const string CryptInitVector = "SKETz25QfqKDRQp5";

        private static Guid InternalGuidKey = Guid.Parse("53B1D130-6380-4AFE-BD6C-184C35BE0FA8");
        
        private const string PrivateKey = @"<RSA_PRIVATE_KEY>";
    }
}
