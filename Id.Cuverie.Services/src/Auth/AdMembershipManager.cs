using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;

using Id.Cuverie.Data.Entities;
using BriroDor.Base;

using NLog;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Services.Auth;

public class AdMembershipManager : IMembershipManager
{
	public async Task<UserDescription> ValidateUser(IDalCuverie dal, string user, string pass)
	{
		//on se connecte toujours sur le domaine où est situé le service ID (et oui, on utilise l'utilisateur windows connecté dans IIS pour les droits :/)
		Domain domain = Domain.GetComputerDomain();

		using (PrincipalContext pc = new PrincipalContext(ContextType.Domain, domain.Name))
		{
			bool valid = pc.ValidateCredentials(user, pass);

			if (valid)
			{
				//on vérifie en avançant dans le temps, actuellement l'utilisateur est récupéré depuis son nom de domaine d'enregistrement => stocker à un moment le UC pour aussi requeter
				SsoWindowsCuveProUser helper = new SsoWindowsCuveProUser(dal.Dal);
				// The user is looked up under the DNS domain name first; the NetBIOS short name is
				// tried only if that finds nobody.
				utilis ut = await helper.GetUser(domain.Name, user);
				if (ut == null)
				{
					ut = await helper.GetUser(GetDomainShortName(domain.Name), user);
				}

				if (ut != null)
				{
					return new UserDescription()
					{
						Identifier = ut.CODUTI_UT,
						DisplayName = ut.NOMUTI_UT,
						ShortName = ut.NOMTRI_UT,
					};
				}
			}

			// Null covers both rejected credentials and a valid account with no matching user
			// record.
			return null;
		}
	}

	private string GetDomainShortName(string name)
	{
		// Stays empty when no crossRef with a NetBIOS name matches.
		string result = string.Empty;
		// Need to retrieve the real netbiosname
		string configurationNamingContext = new DirectoryEntry("LDAP://RootDSE").Properties["configurationNamingContext"][0].ToString();
		// Searches the crossRef entries directly under the Partitions container for the one whose
		// dnsRoot equals the DNS name.
		var searchResult = new DirectorySearcher(new DirectoryEntry("LDAP://cn=Partitions," + configurationNamingContext))
		{
			SearchScope = SearchScope.OneLevel,
			PropertiesToLoad = { "netbiosname" },
			Filter = string.Format("(&(objectcategory=Crossref)(dnsRoot={0})(netBIOSName=*))", name)
		}.FindOne();
		if (searchResult != null)
		{
			result = searchResult.Properties["netbiosname"][0].ToString();
		}

		return result;
	}
}
