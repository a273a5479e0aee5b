using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de suivi de la cueillette
    /// </summary>
    public interface IHarvestFollowUpDataRightServices : IService
    {
        /// <summary>
        /// Interroge le droit d'accès à une donnée.
        /// </summary>
        /// <param name="profil">Profil visé (optionel, par défaut tous).</param>
        /// <param name="data">Donnée visée (optionnelle, par défaut toutes).</param>
        /// <returns>Les droits enregistrés.</returns>
        Task<IList<DataAccessRightInfo>> Get(string? profil = null, string? data = null);

        /// <summary>
        /// Supprime une donné enregistrée.
        /// </summary>
        /// <param name="profil">Profil visé (optionel, par défaut tous).</param>
        /// <param name="data">Donnée visée (optionnelle, par défaut toutes).</param>
        Task Delete(string? profil = null, string? data = null);

        /// <summary>
        /// Crée une donnée enregistrée.
        /// </summary>
        /// <param name="model">Modèle de création.</param>
        Task CreateUpdate(CreateDroitsDonneeCueilletteModel model);
    }
}
