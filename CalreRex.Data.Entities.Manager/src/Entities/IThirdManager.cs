using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;
using Id.Common.Query;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des tiers <see cref="ptiersp" />
    /// </summary>
    public interface IThirdManager : IManager<ptiersp, uint>
    {
        /// <summary>
        /// Chargement de tous les tiers de type "Entreprise"
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="id">codes tiers string</param>
        /// <param name="companyType">type de société</param>
        /// <param name="context">le contexte utilisateur</param>
        /// <returns>les tiers pour la société passées en paramètre</returns>
        Task<IList<Entity>> GetThirdsByCodes(ILanteNiaDal dal, IList<string> id, CompanyTypeFilter companyType, UserContext context);
        /// <summary>
        /// Chargement des adresses
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="id">codes tiers</param>
        /// <param name="type">type d'adresse</param>
        /// <returns>la liste des adresses pour le tier et le type passées en paramètres</returns>
        Task<IList<ptiersa>> GetAddresses(ILanteNiaDal dal, IList<string> id, string type);
        /// <summary>
        /// Chargement des adresses
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="id">codes tiers</param>
        /// <returns>la liste des adresses pour le tier</returns>
        Task<IList<ptiersa>> GetAddresses(ILanteNiaDal dal, IList<string> id);
 
        /// <summary>
        /// Returns the third-party codes matching the search options.
        /// </summary>
        Task<IList<string>> GetThirdCodes(ILanteNiaDal dal, FindOptions options);

        /// <summary>
        /// Builds a map of third-party codes for the matches, keyed on the column named by
        /// codeColumn.
        /// </summary>
        Task<ThirdCodeMap> GetCodesMap(ILanteNiaDal dal, FindOptions options, string codeColumn);
    }
}
