using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Query;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des centres <see cref="pcentre"/>
    /// </summary>
    public interface ICenterManager : IManager<pcentre, uint>
    {
        /// <summary>
        /// Maps each listed center code to its associated press code.
        /// </summary>
        Task<IDictionary<string, string>> GetAllCenterPressMap(ILanteNiaDal dal, IList<string> centers);
        /// <summary>
        /// Retourne liste des codes des centres en fonction de criteres de recherche
        /// </summary>
        /// <param name="dal">Le contexte ISDAL pour se connecter à l'apport</param>
        /// <param name="options">critères de filtrage</param>
        /// <returns>Une liste des codes des centres</returns>
        Task<IList<string>> GetCenterCodes(ILanteNiaDal dal, FindOptions options);
        /// <summary>
        /// Builds a map of center codes for the centers matching the options, keyed on the column
        /// named by codeColumn.
        /// </summary>
        Task<CentreCodeMap> GetCodesMap(ILanteNiaDal dal, FindOptions options, string codeColumn);


    }
}
