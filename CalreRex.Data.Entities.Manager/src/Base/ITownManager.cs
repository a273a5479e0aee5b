using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Base
{
    /// <summary>
    /// Interface pour lire et modifier des communes <see cref="pcommun"/>
    /// </summary>
    public interface ITownManager : IManager<pcommun, uint>
    {
        /// <summary>
        /// Obtient la région associée à la commune pour un cépage
        /// </summary>
        /// <param name="dal">La source de données</param>
        /// <param name="town">Le code de la commune</param>
        /// <param name="grapeVariety">Le code du cépage</param>
        Task<pregion> GetDefaultRegion(ILanteNiaDal dal, string town, string grapeVariety);
        /// <summary>
        /// Retourne les classes viticoles pour les communes passées en paramètre associée une année
        /// </summary>
        /// <param name="dal">La source de données</param>
        /// <param name="year">Code de l'année</param>
        /// <param name="towns">Liste des communes pour lesquelles on souhaite la classe viticole</param>
        Task<VintageGroupLookup> GetAllVintageGroups(ILanteNiaDal dal, string year, IList<string> towns);
        /// <summary>
        /// Obtient les informations de groupe viticole de la commune pour un cépage et une année.
        /// </summary>
        /// <param name="dal">La source des données.</param>
        /// <param name="town">Le code de la commune.</param>
        /// <param name="grapeVariety">Le code du cépage.</param>
        /// <param name="year">L'année.</param>
        /// <returns>L'identifiant du groupe viticole</returns>
        Task<string> GetDefaultVineyardGrouping(ILanteNiaDal dal, string town, string grapeVariety, string year);
    }
}
