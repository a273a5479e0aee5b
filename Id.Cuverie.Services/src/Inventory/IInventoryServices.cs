using Id.Service.Base;
using System.Threading.Tasks;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Inventory;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Inventory
{
    /// <summary>
    /// withDetails comes from the query string and defaults to false, so headers come back without
    /// detail lines unless asked.
    /// </summary>
    public interface IInventoryServices : IService
    {
        Task<IList<InventoryHeaderInfo>> GetAll([FromQuery] bool withDetails = false);
        Task<InventoryHeaderInfo> Get(string id, [FromQuery] bool withDetails = false);
        Task<IList<InventoryHeaderInfo>> Find(InventoryHeaderFilterModel filter);
        /// <summary>
        /// Takes only the new status value, not a full header.
        /// </summary>
        Task ChangeStatut(string id, InventoryHeaderInfo.InventoryStatus statut);
        Task<InventoryHeaderInfo> Create(InventoryHeaderInfo inventoryHeader);
        Task<InventoryHeaderInfo> Update(string numero, InventoryHeaderInfo inventoryHeader);
        Task Delete(string numero);
        /// <summary>
        /// Observations are keyed by their own code, independently of inventory numbers.
        /// </summary>
        Task CreateObservation(InventoryObservationInfo observationInfo);
        Task<InventoryObservationInfo> GetObservation(string code);
        Task<InventoryObservationInfo> UpdateObservation(string code, InventoryObservationInfo observationInfo);
        Task DeleteObservation(string code);
        Task<IList<InventoryObservationInfo>> GetAllObservations();
        Task<IList<InventoryObservationInfo>> FindObservations(InventoryObservationFilterModel filter);
    }
}
