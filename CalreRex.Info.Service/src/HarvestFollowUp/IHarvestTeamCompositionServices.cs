using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des compositions d'équipe de cueillette
    /// </summary>
    public interface IHarvestTeamCompositionServices : IService
    {
        /// <summary>
        /// Interroge les compositions d'équipes de cueillette
        /// </summary>
        /// <param name="year">Année visée.</param>
        /// <param name="team">Référence d'une équipe (optionnel).</param>
        /// <param name="user">Référence d'un cueilleur/livreur (optionnel).</param>
        /// <param name="isActive">Seulement les actifs/inactifs (null = actif + inactif)</param>
        /// <param name="history">Optionnel. Indique si on souhaite récupérer l'historique de la composition.</param>
        /// <returns>Les compositions demandées.</returns>
        Task<IEnumerable<HarvestTeamCompositionInfo>> GetAll(string year, string? team = null, string? user = null, bool? isActive = null, bool history = false);

        /// <summary>
        /// Interroge les compositions d'équipes de cueillette en fonction d'un filtre.
        /// </summary>
        /// <param name="filter">Le filtre.</param>
        /// <param name="history">Optionnel. Indique si on souhaite récupérer l'historique de la composition.</param>
        /// <returns>Les compositions demandées.</returns>
        Task<IEnumerable<HarvestTeamCompositionInfo>> Find(HarvestTeamCompositionFilterInfo filter, bool history = false);

        /// <summary>
        /// Interroge une composition d'équipes de cueillette
        /// </summary>
        /// <param name="year">Année visée.</param>
        /// <param name="identifier">Identifiant de la composition.</param>
        /// <param name="withHistory">Optionnel. Indique si on souhaite récupérer l'historique de la composition.</param>
        /// <returns>La composition demandée.</returns>
        Task<HarvestTeamCompositionInfo?> Get(string year, string identifier, bool withHistory = false);

        /// <summary>
        /// Crée une composition d'équipe de cueillette.
        /// </summary>
        /// <param name="composition">Informations sur la composition à créer.</param>
        /// <returns>L'identifiant de la composition créée.</returns>
        Task<string> Create(HarvestTeamCompositionInfo composition);

        /// <summary>
        /// Met à jour une composition d'équipe de cueillette.
        /// </summary>
        /// <param name="year">Année visée.</param>
        /// <param name="identifier">Identifiant de la composition.</param>
        /// <param name="composition">Informations sur la composition à modifier.</param>
        Task Update(string year, string identifier, HarvestTeamCompositionInfo composition);

        /// <summary>
        /// Supprime une composition d'équipe de cueillette
        /// </summary>
        /// <param name="year">Année visée.</param>
        /// <param name="identifier">Identifiant de la composition.</param>
        Task Delete(string year, string identifier);
    }
}
