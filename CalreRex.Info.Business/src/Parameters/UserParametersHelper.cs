using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
namespace CalreRex.Info.Business.Parameters{
	/// <summary>
	/// Reads parameters for one user only; the user code is part of every query, so values stored
	/// for other users are never returned.
	/// </summary>
	public class UserParametersHelper{
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="dal">Accès a la couche métier.</param>
		/// <param name="user">Utilisateur authentifié.</param>
		public UserParametersHelper(IDalApports dal,string user){
			this.dal=dal;
			this.user=user;
		}
		private readonly IDalApports dal;
		private readonly string user;
		/// <summary>
		/// Méthode pour retourner une chaîne de caractère dans les paramètres utilisateurs
		/// </summary>
		/// <param name="param">Nom du paramètre</param>
		/// <param name="year">Année pour laquelle le paramètre est utilisé</param>
		/// <param name="defaultValue">Valeur par défaut si le paramètre n'est pas paramétré</param>
		/// <returns>Un <see cref="string"/> </returns>
		public async Task<string> GetStringParameter(string param,string year=null,string defaultValue=""){
			var p=await GetParameter(param,year);
			// A missing row and a row with a null value both give the default.
			return p?.VALEUR_PG??defaultValue;
		}
		private async Task<ppargen> GetParameter(string param,string year){
			var options=new FindOptions();
			options.AddCriterion(Criteria.Equals(PpargenFields.CODPAR_PG,param));
			options.AddCriterion(Criteria.Equals(PpargenFields.CODUTI_UT,user));
			// Without a year, only rows with an empty year match, and year-specific values are
			// ignored.
			if(string.IsNullOrEmpty(year)){
				options.AddCriterion(Criteria.Equals(PpargenFields.ANNEEV_XX,""));
			}else{
				options.AddCriterion(Criteria.Or(Criteria.Equals(PpargenFields.ANNEEV_XX,""),Criteria.Equals(PpargenFields.ANNEEV_XX,year)));
				// Les paramètres pour la bonne année vont en premier.
				options.AddToOrderBy((PpargenFields.ANNEEV_XX, true));
			}
			// Only the first match is returned. With a year, a year-specific row therefore wins
			// over the general one. Null when nothing matches.
			return await ManagerFactory.GetManager<IParameterManager>().GetQuery(dal.Dal,options).FirstOrDefaultAsync();
		}
	}
}
