using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Facturation;
using Id.Service.Base;

namespace CalreRex.Info.Service.Contracts
{
    /// <summary>
    /// Gestion des catégories de rubriques.
    /// </summary>
    public interface IRubricCategoryServices : IService
    {
        /// <summary>
        /// Récupère la liste de toutes les catégories de rubriques.
        /// </summary>
        /// <returns>Liste de toutes les catégories de rubriques.</returns>
        Task<IList<RubricCategoryInfo>> GetAll();

        /// <summary>
        /// Récupère une catégorie de rubrique selon son identifiant.
        /// </summary>
        /// <param name="id">Identifiant de la catégorie de rubrique.</param>
        /// <returns>Catégorie de rubrique.</returns>
        Task<RubricCategoryInfo> Get(string id);
    }
}
