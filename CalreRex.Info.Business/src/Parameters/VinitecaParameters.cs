using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Tools;
using CalreRex.Data.Entities.Model;
using Id.Common.Tools;
using BriroDor.Base;
namespace CalreRex.Info.Business.Parameters{
	/// <summary>
	/// Connection and field settings for the Vinitéca API, read from the database parameters.
	/// </summary>
	public class VinitecaParameters:BasicApiApportsParameters,ICloneable{
		/// <summary>
		/// Version par défaut de l'API.
		/// </summary>
		private static readonly string DefaultApiVersion="17.0";
		/// <summary>
		/// Le nombre d'informations supplémentaires que l'on peut paramétrer.
		/// </summary>
		public static readonly int MaxAdditionalInformations=2;
		/// <summary>
		/// Type de connexion à utiliser pour l'API. Déterminera l'url notamment, ainsi que la mise en place des entête de la requête.
		/// </summary>
		[JsonPropertyName("typeConnexion")]
		public VinitecaConnectionType ConnectionType{get;set;}
		/// <summary>
		/// Nom de la base de donnée sur l'API à laquelle se connecter.
		/// </summary>
		[JsonPropertyName("dbName")]
		public string DataBase{get;protected set;}
		/// <summary>
		/// Version de l'API à utiliser.
		/// </summary>
		[JsonPropertyName("apiVersion")]
		public string ApiVersion{get;protected set;}
		/// <summary>
		/// Nom d'utilisateur à utiliser pour l'authentification auprès de l'API.
		/// </summary>
		[JsonPropertyName("user")]
		public string UserName{get;set;}
		/// <summary>
		/// Mot de passe à utiliser pour l'authentification auprès de l'API.
		/// </summary>
		[JsonPropertyName("pass")]
		public string Password{get;set;}
		/// <summary>
		/// Mode de connection à l'API, pour déterminer comment transmettre les informations d'authentification.
		/// </summary>
		[JsonPropertyName("authMode")]
		public VinitecaAuthenticationMode AuthMode{get;set;}
		/// <summary>
		/// Entête supplémentaires, propres à l'API Dans le cas où certains postes de travail utiliseraient des versions trop datée pour avoir été mises à jour.
		/// </summary>
		[JsonPropertyName("headers")]
		public Dictionary<string,string> AdditionalHeaders{get;set;}
		/// <summary>
		/// Nom de la table d'entrée pour la base de donnée.
		/// </summary>
		[JsonPropertyName("root")]
		public string RootEntity{get;protected set;}
		/// <summary>
		/// Noms des domaines à utiliser dans la construction pour en extraire des listes pour sélection.
		/// </summary>
		[JsonPropertyName("domains")]
		public IList<string> SelectionDomains{get;protected set;}
		/// <summary>
		/// Nom du champ dans lequel se trouve le nom de l'exploitant à notifier.
		/// </summary>
		[JsonPropertyName("farmerField")]
		public string FarmerFieldName{get;protected set;}
		/// <summary>
		/// Informations supplémentaires à notifier
		/// </summary>
		[JsonPropertyName("addInfos")]
		public IList<VinitecaAdditionalInformation> AdditionalInformations{get;}=new List<VinitecaAdditionalInformation>();
		/// <inheritdoc/>
		public override async Task LoadParameters(IDalApports dal){
			var helper=new ParametersHelper(dal);
			var api=await ManagerFactory.GetManager<IExternalApiManager>().GetFromParameter(dal.Dal,"MCU_APIVTK_PROFIL");
			// Without an API profile, the URL, key, credentials and headers keep whatever values
			// they already had.
			if(api!=null){
				BaseUrl=api.Api.URLAPI_AP;
				ApiKey=api.Api.CLEAPI_AP;
				UserName=api.Api.USERNM_AP;
				Password=api.Api.PASSWD_AP;
				// ToDictionary throws if two headers have the same name. Headers stay null when
				// the profile has none.
				AdditionalHeaders=api.Headers?.ToDictionary(l => l.NOMHDR_AD,l => l.VALHDR_AD);
			}
			DataBase=await helper.GetStringParameter("MCU_APIVTK_NDBASE");
			// The default is used only when the parameter has no value. A stored empty string is
			// kept as is.
			ApiVersion=await helper.GetStringParameter("MCU_APIVTK_APIVER",defaultValue: DefaultApiVersion);
			AuthMode=Id.Common.Tools.EnumHelper.ToEnum<VinitecaAuthenticationMode>((await helper.GetStringParameter("MCU_APIVTK_AUTHMD")));
			RootEntity=await helper.GetStringParameter("MCU_APIVTK_ENTITY");
			var domains=await helper.GetStringParameter("MCU_APIVTK_SELDOM");
			// Reset first so that an empty parameter leaves null instead of a list from a previous
			// load.
			SelectionDomains=null;
			if(!string.IsNullOrEmpty(domains)){
				// The split does no trimming. "a, b" gives "a" and " b", and "a,,b" gives an empty
				// entry.
				SelectionDomains=domains.Split(",").ToList();
			}
			FarmerFieldName=await helper.GetStringParameter("MCU_CHPVTK_EXPL");
			// Keys are numbered from 01. For example, i=0 reads MCU_LIBINFPAR_01 and
			// MCU_CHPINFPAR_01, while InformationNumber stays zero-based (0).
			AdditionalInformations.Clear();
			for(var i=0;i<MaxAdditionalInformations;i++){
				var infoCount=(i+1).ToString("00");
				var label=await helper.GetStringParameter($"MCU_LIBINFPAR_{infoCount}");
				var fieldName=await helper.GetStringParameter($"MCU_CHPINFPAR_{infoCount}");
				// An entry is kept only when both the label and the field name are set, so the
				// numbers in the list can have gaps, such as only 1.
				if(!string.IsNullOrEmpty(label)&&!string.IsNullOrEmpty(fieldName)){
					AdditionalInformations.Add(new(){InformationNumber=i,Label=label,FieldName=fieldName});
				}
			}
		}
		/// <summary>
		/// MemberwiseClone gives a shallow copy: the headers, the domain list and
		/// AdditionalInformations are shared with the original.
		/// </summary>
		public object Clone(){
			return MemberwiseClone();
		}
	}
}
