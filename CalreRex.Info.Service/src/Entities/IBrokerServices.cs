using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des Courtiers.
    /// </summary>
    public interface IBrokerServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les courtiers.
        /// </summary>
        /// <param name="annee">Année de récupération.</param>
        /// <returns>Liste des courtiers.</returns>
        Task<IList<BrokerInfo>> GetAll(string annee);

        /// <summary>
        /// Renvoie le détail d'un courtier.
        /// </summary>
        /// <param name="id">Identifiant du courtier.</param>
        /// <param name="annee">Année de récupération.</param>
        /// <returns></returns>
        Task<BrokerInfo> GetSingle(string id, string annee);

        /// <summary>
        /// Récupère la liste des détails des courtier à partir de leurs identifiants.
        /// </summary>
        /// <param name="model">Identifiant des tiers et contexte.</param>
        /// <returns>Informations détaillées des courtiers.</returns>
        Task<IList<BrokerInfo>> Get(GetEntitiesDetailsModel model);

        /// <summary>
        /// Recherche des tiers selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des tiers correspondant aux filtres.</returns>
        Task<IList<BrokerInfo>> Find(FindThirdsModel model);

        /// <summary>
        /// Renvoie la liste de tiers non spécifique à une campagne (sans suivi de campagne).
        /// </summary>
        /// <param name="contexte">Contexte de récupération du tiers.</param>
        /// <returns></returns>
        Task<IList<BrokerInfo>> FindAll(string contexte);

        /// <summary>
        /// Renvoie le détail d'un courtier sans suivi de campagne.
        /// </summary>
        /// <param name="id">Identifiant du courtier.</param>
        /// <returns></returns>
        Task<BrokerInfo> GetId(string id);
    }
}
