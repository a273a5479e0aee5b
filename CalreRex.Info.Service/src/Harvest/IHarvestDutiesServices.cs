using CalreRex.Info.Model.Harvest;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Service de gestion des droits de cueillette
    /// </summary>
    public interface IHarvestDutiesServices : Id.Service.Base.IService
    {
        /// <summary>
        /// Interroge les droits de cueillette
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> GetGlobalDuties(FindGlobalDutiesModel model);

        /// <summary>
        /// Interroge les droits de cueillette
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> FindHarvesterDuties(FindHarvesterDutiesModel model);

        /// <summary>
        /// Interroge les droits de cueillette globaux
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="id">Identifiant visé.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> GetHarvesterDuties(string annee, string id);

        /// <summary>
        /// Interroge les droits de cueillette
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> FindSharingModeDuties(FindSharingModeDutiesModel model);

        /// <summary>
        /// Interroge les droits de cueillette globaux
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="id">Identifiant visé.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> GetHarvesterSharingModeDuties(string annee, string id);

        /// <summary>
        /// Interroge les droits de cueillette
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> FindBreakingDutiesModel(FindHarvestBreaksDutiesModel model);

        /// <summary>
        /// Interroge les droits de cueillette globaux
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="id">Identifiant visé.</param>
        /// <param name="ruptures">Ruptures éventuelles visées.</param>
        /// <returns>Les droits de cueillette.</returns>
        Task<IList<HarvestDutiesInfo>> GetHarvesterBreakingDutiesModel(string annee, string id, string[] ruptures);
    }
}
