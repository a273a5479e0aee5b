using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des tiers.
    /// </summary>
    public interface IThirdServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les tiers.
        /// </summary>
        /// <param name="context">Context de récupération du tiers.</param>
        /// <param name="detailOptions">Options supplémentaire d'affichage.</param>
        /// <returns>Liste des tiers.</returns>
        Task<IList<ThirdInfo>> GetAll(
            string context = "VDG",
            ThirdDetailOptions detailOptions = default
            );

        /// <summary>
        /// Récupère la liste des informations détaillés d'un tiers.
        /// </summary>
        /// <param name="id">Identifiant du tiers.</param>
        /// <param name="context">Context de récupération du tiers.</param>
        /// <param name="detailOptions">Options supplémentaire d'affichage.</param>
        /// <returns></returns>
        Task<ThirdInfo> Get(string id, 
            string context = "VDG", 
            ThirdDetailOptions detailOptions = default);

        /// <summary>
        /// Recherche des tiers selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des tiers correspondant aux filtres.</returns>
        Task<IList<ThirdInfo>> Find(FindThirdOptionsModel model);
    }
}
