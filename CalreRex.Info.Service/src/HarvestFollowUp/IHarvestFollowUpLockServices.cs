using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des  verrous de saisie de cueillette
    /// </summary>
    public interface IHarvestFollowUpLockServices : IService
    {
        /// <summary>
        /// Enregistrement d'un verrou.
        /// </summary>
        /// <param name="lockInfo">Informations d'enregistrement du verrou.</param>
        Task SetLockInformations(HarvestFollowUpLockInfo lockInfo);

        /// <summary>
        /// Interroge les informations pour un verrou.
        /// </summary>
        /// <param name="date">Date visée.</param>
        /// <param name="harvestTeam">Equipe visée.</param>
        /// <returns>Les informations de verrou correspondantes.</returns>
        Task<HarvestFollowUpLockInfo?> GetLockInformations(DateTime date, string harvestTeam);

        /// <summary>
        /// Supprime les informations de verrou pour une date et un profil visés.
        /// </summary>
        /// <param name="date">Date visée.</param>
        /// <param name="harvestTeam">Equipe visée.</param>
        Task DeleteLockInformations(DateTime date, string harvestTeam);
    }
}
