using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Towns. A null year is passed on as is, so which year's data is used then is up to the
    /// implementation.
    /// </summary>
    public interface ITownServices : IService
    {
        /// <summary>
        /// Renvoie la liste de toutes les communes.
        /// </summary>
        /// <param name="annee">Année de récupération des informations.</param>
        /// <returns>Liste des communes.</returns>
        Task<IList<TownInfo>> GetAll(string annee = null);

        /// <summary>
        /// Renvoie une commune par son identifiant.
        /// </summary>
        /// <param name="id">Identifiant de la commune.</param>
        /// <param name="annee">Année de récupération.</param>
        /// <returns></returns>
        Task<TownInfo> Get(string id, string annee = null);
    }
}
