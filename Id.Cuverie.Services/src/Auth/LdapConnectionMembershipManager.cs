using System.Configuration;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Security.Cryptography.X509Certificates;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using NLog;


namespace Id.Cuverie.Services.Auth;

// attention LDAP connection != AD connections
// La partie validation de l'utilisateur est grandement aidé par l'outil "LDAP explorer"

// Le contenu de cette classe est écrit pour fonctionner avec un domaine Windows attention aux droits nécessaire sur les objets du domaine AD !

public class LdapConnectionMembershipManager : IMembershipManager
{
	private static Logger Logger = LogManager.GetCurrentClassLogger();
	private string server;

	// Configuration possible de l'objet
	public bool UseSSL
	{
		get;
		set;
	}

	public AuthType AuthenticationType
	{
		get;
		set;
	}

	public bool RetrieveUserInformations
	{
		get;
		set;
	}

	public string DomainName
	{
		get;
		set;
	}


	public LdapConnectionMembershipManager()
	{
		//dans tous les cas on récupère le serveur
		server = ConfigurationManager.AppSettings["LdapServer"];

		//chargement des options de fonctionnement depuis le fichier
		if (ConfigurationManager.AppSettings["LdapRetrieveUserInformations"] != null)
		{
			RetrieveUserInformations = bool.Parse(ConfigurationManager.AppSettings["LdapRetrieveUserInformations"]);
		}
		else
		{
			RetrieveUserInformations = true;
		}
		//par défaut on ne force pas SSL 
		if (ConfigurationManager.AppSettings["LdapUseSsl"] != null)
		{
			UseSSL = bool.Parse(ConfigurationManager.AppSettings["LdapUseSsl"]);
		}

		//par défaut on n'a pas de domaine forcé
		if (ConfigurationManager.AppSettings["LdapForceDomainName"] != null)
		{
			DomainName = ConfigurationManager.AppSettings["LdapForceDomainName"];
		}
		else
		{
			DomainName = null;
		}

		//pas de type d'authentification par défaut (utilisation de l'IIS)
		if (ConfigurationManager.AppSettings["LdapAuthenticationType"] != null)
		{
			AuthenticationType = (AuthType)int.Parse(ConfigurationManager.AppSettings["LdapAuthenticationType"]);
		}
	}


	public LdapConnectionMembershipManager(string server)
	{
		this.server = server;

		// par défaut on récupère les informations utilisateurs
		RetrieveUserInformations = true;

		// dans tous les cas on rappatrie le nom de domaine sauf si forcé dans le constructeur
		DomainName = null;
	}

	//methode de validation de l'utilisateur par le service ID
	public async Task<UserDescription> ValidateUser(IDalCuverie dal, string user, string pass)
	{
		//on crée le retour de la méthode
		UserDescription ud = null;

		//un mot de passe vide donne un bind anonyme qui réussit toujours
		if (string.IsNullOrEmpty(pass))
		{
			return null;
		}

		//on crée le connexion
		using (LdapConnection connection = new LdapConnection(this.server))
		{
			//on mets le crédential avec utilisateur et  mot de passe
			NetworkCredential credential = new NetworkCredential(user, pass);
			connection.Credential = credential;
			//on applique la configuration
			connection.AuthType = this.AuthenticationType;
			connection.SessionOptions.SecureSocketLayer = this.UseSSL;

			//si on utilise les canaux securisés
			if (UseSSL)
			{
				//on valide que le certificat est bon
				connection.SessionOptions.VerifyServerCertificate = new VerifyServerCertificateCallback(Validate);
			}

			//on passe sur le bind
			try
			{
				connection.Bind();

				//on s'occupe de récupérer des informations supplémentaires si besoin : 
				string domainName = GetDomainName(connection);

				//Si on a récupréré le domaine, 
				//on vérifie ces informations dans la clé puis on récupère les informations dans le dossier Gmao : 
				if (!string.IsNullOrEmpty(domainName))
				{
					SsoWindowsCuveProUser helper = new SsoWindowsCuveProUser(dal.Dal);

					//on récupère l'utilisateur
					utilis ut = await helper.GetUser(domainName, user);

					if (ut == null)
					{
						return null;
					}
					ud = new UserDescription();
					ud.Identifier = ut.CODUTI_UT;
					ud.DisplayName = ut.NOMUTI_UT;
					ud.ShortName = ut.NOMTRI_UT;
				}
			}
			catch (LdapException ex)
			{
				Logger.Error(ex, "Error in LDAP connection");
				//  les problèmes de connexion sont mal gérés dans cette API : En cas de problème, l'exception envoyée est la même que pour le cas utilisateur/mdp invalide.
				ud = null;
			}
		}

		return ud;
	}

	private string GetDomainName(LdapConnection connection)
	{
		//si on a forcé le nom du domaine, on reprend bien sûr
		if (!string.IsNullOrEmpty(DomainName))
		{
			return DomainName;
		}

		//on récupère les informations de la connexion
		string result = null;
		//requet pour récupérer le domaine
		string request = "(&(objectClass=*))";

		SearchRequest sr = new SearchRequest(null, request, System.DirectoryServices.Protocols.SearchScope.Base, new string[1] { "configurationNamingContext" });


		SearchResponse response = connection.SendRequest(sr) as SearchResponse;
		if (response != null)
		{
			SearchResultEntry entry = response.Entries[0];
			string ldapDomain = entry.Attributes["configurationNamingContext"][0].ToString();

			//on récupère le domaine "court"

			result = (connection.SendRequest(new SearchRequest(ldapDomain, "(&(nETBIOSName=*))", System.DirectoryServices.Protocols.SearchScope.Subtree, new string[1] { "nETBIOSName" })) as SearchResponse).Entries[0].Attributes["nETBIOSName"][0].ToString();
		}
		return result;
	}

	private static bool Validate(LdapConnection connection, X509Certificate certificate)
	{
		using (X509Certificate2 serverCertificate = new X509Certificate2(certificate))
		using (X509Chain chain = new X509Chain())
		{
			return chain.Build(serverCertificate);
		}
	}
}
