using CalreRex.Info.Model.Harvest;
using Id.Service.Base;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Service de gestion des lignes de peser
    /// </summary>
    public interface IWeighingLineServices : IService
    {
        /// <summary>
        /// Requête les mises en apports quotiennes
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>La liste des mises en apports quotiennes correspondant au modèle de requête.</returns>
        Task<IList<DailyWeighingMonitoringInfo>> FindDailyDelivies(FindDailyDeliveriesModel model);

        /// <summary>
        /// Interroge les mises en apports quotidiennes.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="ruptures">Ruptures éventuelles visées.</param>
        /// <returns>Les mises en apports quotidiennes.</returns>
        Task<IList<DailyWeighingMonitoringInfo>> GetDailyDeliveries(string annee, string centre, string[]? ruptures = null);

        /// <summary>
        /// Requête les lignes de peser
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les lignes de peser correspondant au modèle de requête.</returns>
        Task<IList<WeighingDetailLineInfo>> FindDetails(FindDeliveryDetailsModel model);
    }
}
