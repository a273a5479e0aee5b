using CalreRex.Info.Model.Harvest;
using Id.Service.Base;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Service de gestion des équipes de cueillette
    /// </summary>
    public interface IHarvestTeamServices : IService
    {
        /// <summary>
        /// Interroge les équipes de cueillette
        /// </summary>
        /// <returns>Les équipes de cueillette.</returns>
        Task<IList<HarvestTeamInfo>> GetAll(bool withUserSelect = false, bool withInactive = true);

        /// <summary>
        /// Interroge l'équipe de cueillette
        /// </summary>
        /// <param name="id">Identifiant de l'équipe.</param>
        /// <returns>L'équipe de cueillette.</returns>
        Task<HarvestTeamInfo> Get(string id);

        /// <summary>
        /// Interroge les équipes de cueillette pour un cueilleur
        /// </summary>
        /// <returns>Les équipes de cueillette.</returns>
        Task<IList<HarvestTeamInfo>> GetByHarvester(string id, bool withInactive = true);
    }
}
