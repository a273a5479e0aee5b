using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Facturation;
using Id.Service.Base;

namespace CalreRex.Info.Service.Contracts
{
    /// <summary>
    /// Gestion des rubriques.
    /// </summary>
    public interface IRubricServices : IService
    {
        /// <summary>
        /// Récupère la liste de toutes les rubriques pour une campagne.
        /// </summary>
        /// <param name="annee">Année de la campagne.</param>
        /// <returns>Liste de toutes les rubriques pour une campagne.</returns>
        Task<IList<RubricInfo>> GetAll(string annee);

        /// <summary>
        /// Récupère une rubrique pour une campagne donnée.
        /// </summary>
        /// <param name="annee">Année de la campagne.</param>
        /// <param name="id">Identifiant de la ligne de rubrique.</param>
        /// <returns>Rubrique.</returns>
        Task<RubricInfo> Get(string annee, string id);
    }
}
