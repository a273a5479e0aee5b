using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des Réceptionneurs.
    /// </summary>
    public interface IRecipientServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les réceptionneurs.
        /// </summary>
        /// <param name="annee">Année de récupération.</param>
        /// <returns>Liste des réceptionneurs.</returns>
        Task<IList<RecipientInfo>> GetAll(string annee);

        /// <summary>
        /// Renvoie le détail d'un réceptionneur.
        /// </summary>
        /// <param name="id">Identifiant du réceptionneur.</param>
        /// <param name="annee">Année de récupération.</param>
        /// <returns></returns>
        Task<RecipientInfo> GetSingle(string id, string annee);

        /// <summary>
        /// Récupère la liste des détails des réceptionneurs à partir de leurs identifiants.
        /// Si aucune annee n'est spécifié, le réceptionneur ne sera pas suivi de campagne et les cpte Compta n'apparaîtront pas.
        /// </summary>
        /// <param name="model">Identifiants des tiers et contexte.</param>
        /// <returns>Informations détaillées des réceptionneurs.</returns>
        Task<IList<RecipientInfo>> Get(GetEntitiesDetailsModel model);

        /// <summary>
        /// Recherche des tiers selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des tiers correspondant aux filtres.</returns>
        Task<IList<RecipientInfo>> Find(FindThirdsModel model);

        /// <summary>
        /// Renvoie la liste de tiers non spécifique à une campagne (sans suivi de campagne).
        /// </summary>
        /// <param name="contexte">Contexte de récupération du tiers.</param>
        /// <returns></returns>
        Task<IList<RecipientInfo>> FindAll(string contexte);

        /// <summary>
        /// Renvoie le détail d'un réceptionneur sans suivi de campagne.
        /// </summary>
        /// <param name="id">Identifiant du réceptionneur.</param>
        /// <returns></returns>
        Task<RecipientInfo> GetId(string id);
    }
}
