/*
 * Authenticates a user against the application's own user records rather than a directory.
 * ValidateUser gets a user manager from ManagerFactory, loads the record whose code equals the
 * login, and passes it to CheckPassword, which hashes the password with the scheme named on that
 * record. On a match it returns a description built from the record's code, full name and sort
 * name; otherwise it returns null.
 */
using System.Security.Cryptography;
using System.Text;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;
using BriroDor.Base;

using NLog;

namespace Id.Cuverie.Services.Auth;


public class CuverieMembershipProvider : IMembershipManager
{
	/// <summary>
	/// Returns null both when no user has this code and when the password does not match, so
	/// callers cannot tell the two cases apart.
	/// </summary>
	public async Task<UserDescription> ValidateUser(IDalCuverie dal, string user, string pass)
	{
		//on crée un manager
		IUserManager manager = ManagerFactory.GetManager<IUserManager>();
		var key = new UserPk() { Code = user };
		utilis ut = await manager.GetByCode(dal.Dal, key).GetObjectAsync();
		if (ut != null)
		{
			//Il a été trouvé : on vérifie maintenant qu'il est... valide !
			if (CheckPassword(ut, pass))
			{
				//OK : On crée le descripteur, on charge ses préférences...
				UserDescription desc = new UserDescription();
				desc.Identifier = ut.CODUTI_UT;
				desc.DisplayName = ut.NOMUTI_UT;
				desc.ShortName = ut.NOMTRI_UT;

				FillUserPreferences(desc, ut);

				return desc;
			}
		}
		return null;
	}

	private bool CheckPassword(utilis ut, string pass)
	{
		//On récupère la méthode de hachage dont on va avoir besoin
		bool result = false;

		// The hashing scheme is stored per user in METHOD_XX. A null or unrecognised value matches
		// no case and leaves result false, so the login is refused.
		switch (ut.METHOD_XX)
		{
			// With an empty method the stored value is compared to the typed password as is, with
			// ordinal, case-sensitive equality.
			case "":
				result = ut.MOTPAS_UT.Equals(pass);
				break;
			case "HSS":
				using (SHA512 sha = new SHA512Managed())
				{
					// Encoding.ASCII turns each non-ASCII character into '?', so the stored hash
					// only matches if it was produced the same way.
					byte[] bPass = Encoding.ASCII.GetBytes(pass);
					byte[] hashed = sha.ComputeHash(bPass);

					// The 64 raw SHA-512 bytes are mapped one character per byte through a
					// single-byte code page, so they can be compared with the stored string.
					string hpass = CodePagesEncodingProvider.Instance.GetEncoding(1252).GetString(hashed);
					result = ut.MOTPAS_UT.Equals(hpass);
				}
				break;
			case "HS6":
				using (SHA512 sha = new SHA512Managed())
				{
					byte[] bPass = Encoding.ASCII.GetBytes(pass);
					var hashed = System.Convert.ToBase64String(sha.ComputeHash(bPass));
					// HS6 is the same as HSB except that CRLF pairs are removed from the stored
					// value first. This lets an 88-character Base64 digest that was stored with
					// line breaks still match.
					result = ut.MOTPAS_UT.Replace("\r\n", "").Equals(hashed);
				}
				break;
			case "HSB":
				using (SHA512 sha = new SHA512Managed())
				{
					byte[] bPass = Encoding.ASCII.GetBytes(pass);
					var hashed = System.Convert.ToBase64String(sha.ComputeHash(bPass));
					result = ut.MOTPAS_UT.Equals(hashed);
				}
				break;
			case "HSM":
				using (var md5 = MD5.Create())
				{
					byte[] bPass = Encoding.ASCII.GetBytes(pass);
					var hashed = md5.ComputeHash(bPass);
					// This is the same as HSS, but the MD5 digest is 16 bytes, giving a
					// 16-character string.
					string hpass = CodePagesEncodingProvider.Instance.GetEncoding(1252).GetString(hashed);
					result = ut.MOTPAS_UT.Equals(hpass);
				}
				break;
		}
		return result;
	}

	private void FillUserPreferences(UserDescription desc, utilis ut)
	{
	}
}
