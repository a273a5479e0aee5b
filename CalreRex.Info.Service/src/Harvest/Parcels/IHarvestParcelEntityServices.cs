using CalreRex.Info.Model.Harvest.Parcels;
using Id.Service.Base;

namespace CalreRex.Info.Service.Harvest.Parcels
{
    /// <summary>
    /// Interface pour la gestion des entités de parcelles de cueillette.
    /// </summary>
    public interface IHarvestParcelEntityServices : IService
    {
        /// <summary>
        /// Récupération des informations sur plusieurs entités.
        /// </summary>
        /// <param name="year">Millésime à considérer.</param>
        Task<IList<EntityInfo>> GetEntities(string? year = null);

        /// <summary>
        /// Récupération des informations sur une entité.
        /// </summary>
        /// <param name="id">Référence de l'entité.</param>
        /// <param name="year">Millésime à considérer.</param>
        Task<EntityInfo?> GetEntity(string id, string? year = null);
    }
}
