using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Inventory;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Info.Business.Inventory;
using Id.Service.Exceptions;
using System;
using MediatR;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Info.Business;
using Id.Cuverie.Info.Business.Base;
using Id.Common.Mapping;

namespace Id.Cuverie.Services.Inventory
{
    public interface IInventoryServices : IService
    {
        Task<IList<InventoryHeaderInfo>> GetAll([FromQuery] bool withDetails = false);
        Task<InventoryHeaderInfo> Get(string id, [FromQuery] bool withDetails = false);
        Task<IList<InventoryHeaderInfo>> Find(InventoryHeaderFilterModel filter);
        Task ChangeStatut(string id, InventoryHeaderInfo.InventoryStatus statut);
        Task<InventoryHeaderInfo> Create(InventoryHeaderInfo inventoryHeader);
        Task<InventoryHeaderInfo> Update(string numero, InventoryHeaderInfo inventoryHeader);
        Task Delete(string numero);
        Task CreateObservation(InventoryObservationInfo observationInfo);
        Task<InventoryObservationInfo> GetObservation(string code);
        Task<InventoryObservationInfo> UpdateObservation(string code, InventoryObservationInfo observationInfo);
        Task DeleteObservation(string code);
        Task<IList<InventoryObservationInfo>> GetAllObservations();
        Task<IList<InventoryObservationInfo>> FindObservations(InventoryObservationFilterModel filter);
    }
}
