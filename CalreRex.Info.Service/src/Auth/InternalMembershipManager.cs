/*
 * Validates a login against the user row of the base database: the user is fetched by code, the
 * password is compared the way the row's METHOD_XX asks, and a UserDescription marked "Internal"
 * is built on success. Null means an unknown user, a wrong password or an unlisted method, so a
 * caller can go on to another manager.
 */
using System.Security.Cryptography;
using System.Text;
using BriroDor.Base;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;

namespace CalreRex.Info.Service.Auth
{
    /// <summary>
    /// Checks the user and password against the users of the base database (butilis); the
    /// password is stored as METHOD_XX tells.
    /// </summary>
    public class InternalMembershipManager : IMembershipManager
    {
        /// <summary>
        /// Single-byte code page, so each hash byte becomes one character of the compared string.
        /// </summary>
        private static readonly Encoding Windows1252 = CodePagesEncodingProvider.Instance.GetEncoding(1252);

        public async Task<UserDescription> ValidateUser(IDalBase dalBase, IDalApports dalApports, string user, string pass)
        {
            var manager = ManagerFactory.GetManager<IUserManager>();
            butilis ut = await manager.GetByCode(dalBase.Dal, new UserPk { Code = user }).GetObjectAsync();
            if (ut == null || !CheckPassword(ut, pass))
                return null;

            return new UserDescription
            {
                Identifier = ut.CODUTI_UT,
                DisplayName = ut.NOMUTI_UT,
                ShortName = ut.NOMTRI_UT,
                AuthMethod = "Internal"
            };
        }

        private static bool CheckPassword(butilis ut, string pass)
        {
            // Characters outside ASCII become '?' here, so they hash alike.
            byte[] bPass = Encoding.ASCII.GetBytes(pass);
            switch (ut.METHOD_XX)
            {
                case "":
                    return ut.MOTPAS_UT.Equals(pass);
                case "HSS":
                    return ut.MOTPAS_UT.Equals(Windows1252.GetString(SHA512.HashData(bPass)));
                case "HS6":
                    // Line breaks in the stored base64 are removed before comparing.
                    return ut.MOTPAS_UT.Replace("\r\n", "").Equals(Convert.ToBase64String(SHA512.HashData(bPass)));
                case "HSB":
                    return ut.MOTPAS_UT.Equals(Convert.ToBase64String(SHA512.HashData(bPass)));
                case "HSM":
                    return ut.MOTPAS_UT.Equals(Windows1252.GetString(MD5.HashData(bPass)));
                default:
                    // Any method not listed rejects the password.
                    return false;
            }
        }
    }
}
