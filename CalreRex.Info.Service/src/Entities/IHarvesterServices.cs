using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des Livreurs.
    /// </summary>
    public interface IHarvesterServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les livreurs.
        /// </summary>
        /// <param name="annee">Campagne de récupération.</param>
        /// <returns>Liste des livreurs.</returns>
        Task<IList<HarvesterInfo>> GetAll(string annee);

        /// <summary>
        /// Renvoie le détail d'un livreur.
        /// </summary>
        /// <param name="id">Identifiant du livreur.</param>
        /// <param name="annee">Campagne de récupération.</param>
        /// <returns></returns>
        Task<HarvesterInfo> GetSingle(string id, string annee);

        /// <summary>
        /// Récupère la liste des détails des livreurs à partir de leurs identifiants.
        /// Si aucune annee n'est spécifié, le livreur ne sera pas suivi de campagne et les cpte Compta n'apparaîtront pas.
        /// </summary>
        /// <param name="model">Identifiants des tiers et contexte.</param>
        /// <returns>Informations détaillées des livreurs.</returns>
        Task<IList<HarvesterInfo>> Get(GetEntitiesDetailsModel model);

        /// <summary>
        /// Recherche des tiers selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des tiers correspondant aux filtres.</returns>
        Task<IList<HarvesterInfo>> Find(FindThirdsModel model);

        /// <summary>
        /// Renvoie la liste de tiers non spécifique à une campagne (sans suivi de campagne).
        /// </summary>
        /// <param name="contexte">Contexte de récupération du tiers.</param>
        /// <returns></returns>
        Task<IList<HarvesterInfo>> FindAll(string contexte);

        /// <summary>
        /// Renvoie le détail d'un livreur sans suivi de campagne.
        /// </summary>
        /// <param name="id">Identifiant du livreur.</param>
        /// <returns></returns>
        Task<HarvesterInfo> GetId(string id);
    }
}
