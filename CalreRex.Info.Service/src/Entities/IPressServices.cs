using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des Pressoirs.
    /// </summary>
    public interface IPressServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les pressoirs.
        /// </summary>
        /// <param name="annee">Année de récupération.</param>
        /// <returns>Liste des pressoirs.</returns>
        Task<IList<PressInfo>> GetAll(string annee);

        /// <summary>
        /// Renvoie le détail d'un pressoir.
        /// </summary>
        /// <param name="id">Identifiant du pressoir.</param>
        /// <param name="annee">Année de récupération.</param>
        /// <returns></returns>
        Task<PressInfo> GetSingle(string id, string annee);

        /// <summary>
        /// Récupère la liste des détails des pressoirs à partir de leurs identifiants.
        /// </summary>
        /// <param name="model">Identifiants des tiers et contexte.</param>
        /// <returns>Informations détaillées des pressoirs.</returns>
        Task<IList<PressInfo>> Get(GetEntitiesDetailsModel model);

        /// <summary>
        /// Recherche des tiers selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des tiers correspondant aux filtres.</returns>
        Task<IList<PressInfo>> Find(FindThirdsModel model);

        /// <summary>
        /// Renvoie la liste de tiers non spécifique à une campagne (sans suivi de campagne).
        /// </summary>
        /// <param name="contexte">Contexte de récupération du tiers.</param>
        /// <returns></returns>
        Task<IList<PressInfo>> FindAll(string contexte);

        /// <summary>
        /// Renvoie le détail d'un pressoir sans suivi de campagne.
        /// </summary>
        /// <param name="id">Identifiant du pressoir.</param>
        /// <returns></returns>
        Task<PressInfo> GetId(string id);

        /// <summary>
        /// Récupère la liste des rattachements de centres d'un pressoir.
        /// </summary>
        /// <param name="id">Clé du pressoir.</param>
        /// <returns></returns>
        Task<IList<string>> GetAssociatedCenters(string id);
    }
}
