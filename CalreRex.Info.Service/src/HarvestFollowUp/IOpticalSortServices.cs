using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des tris optiques.
    /// </summary>
    public interface IOpticalSortServices : IService
    {
        /// <summary>
        /// Envoi d'informations de déclenchements de tri sur des palettes.
        /// </summary>
        /// <param name="model">Données de déclenchements.</param>
        Task Trigger(OpticalSortTriggerModel model);

        /// <summary>
        /// Envoi de résultats de tri sur des palettes.
        /// </summary>
        /// <param name="model">Résultats de tri.</param>
        Task SubmitResults(OpticalSortResultModel model);
    }
}
