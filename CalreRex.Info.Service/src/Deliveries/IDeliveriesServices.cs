using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Deliveries;
using Id.Service.Base;

namespace CalreRex.Info.Service.Deliveries
{
    /// <summary>
    /// Harvester deliveries held in the current stock, plus the emission of delivery exchanges.
    /// CreateExchangeDeliveries returns no data, so only a fault signals that it failed.
    /// </summary>
    public interface IDeliveriesServices : IService
    {
        /// <summary>
        /// Renvoie la liste des livraisons d'un livreur dans le stock actuel.
        /// </summary>
        /// <param name="livreur">Identifiant du livreur.</param>
        /// <returns>Liste des livraisons des livreurs dans le stock actuel.</returns>
        Task<IList<DeliveryStockInfo>> GetHarvestStock(string livreur);

        /// <summary>
        /// Renvoie la liste des livraisons selon différents filtres.
        /// </summary>
        /// <param name="filters">Filtres de recherche.</param>
        /// <returns>Liste des livraisons des livreurs selon leurs filtres.</returns>
        Task<IList<DeliveryStockInfo>> SearchHarvesterStock(DeliveryStockFilters filters);

        /// <summary>
        /// Emet des permutations.
        /// </summary>
        /// <param name="model">Modèle de liste de permutations.</param>
        /// <returns>Rien si tout c'est bien passé.</returns>
        Task CreateExchangeDeliveries(ExchangedDeliveryModel model);
    }
}
