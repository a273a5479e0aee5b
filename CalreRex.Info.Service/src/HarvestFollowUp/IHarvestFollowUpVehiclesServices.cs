using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des véhicules de livraison
    /// </summary>
    public interface IHarvestFollowUpVehiclesServices : IService
    {
        /// <summary>
        /// Récupère les dernières informations de véhicules pour une annéee
        /// </summary>
        /// <param name="annee">L'année de la cliente</param>
        /// <param name="centre">Le centre visé, ou null pour ne pas filtrer le résultat au centre</param>
        /// <returns>Les informations de status sur les véhicules concernés</returns>
        Task<IList<VehicleStatus>> GetVehicleStatuses(string annee, string? centre);
    }
}
