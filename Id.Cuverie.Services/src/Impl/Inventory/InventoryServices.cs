/*
 * Exposes HTTP endpoints over inventory headers and inventory observations. Reads and searches
 * create an InventoryHeaderWorker or InventoryObservationWorker on the injected data layer and
 * return its results. Writes open a transaction on that layer, call the worker or handler, then
 * commit. Only the header update and the status change pass the injected mediator to the code they
 * call. Searches turn an optional posted filter into equality criteria on FindOptions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Inventory;
using Id.Cuverie.Services.Inventory;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Info.Business.Inventory;
using Id.Service.Exceptions;
using System;
using Id.Common.Mediator;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Info.Business;
using Id.Cuverie.Info.Business.Base;
using Id.Common.Mapping;

namespace Id.Cuverie.Services.Impl.Inventory
{
    [ApiController]
    [Route("InventoryServices")]
    [ApiExplorerSettings(GroupName = "Inventory")]

    public class InventoryServices : ControllerBase, IInventoryServices
    {
        private IDalCuverie dal;
        /// <summary>
        /// Used only by ChangeStatut, through InventoryHandler, and by Update, through the header
        /// worker.
        /// </summary>
        private IMediator mediator;

        public InventoryServices(IDalCuverie dal, IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }
        [HttpGet]
        [Route("inventory/")]
        public async Task<IList<InventoryHeaderInfo>> GetAll([FromQuery] bool withDetails = false)
        {
            // withDetails is false unless the query string sets it. It is copied into the worker's
            // GetDetails property before GetAll runs.
            return await new InventoryHeaderWorker(dal)
            {
                GetDetails = withDetails
            }.GetAll();
        }

        [HttpGet]
        [Route("inventory/{id}/")]
        public async Task<InventoryHeaderInfo> Get(string id, [FromQuery] bool withDetails = false)
        {
            // The route id is used as the inventory number, the only field of the header key.
            return await new InventoryHeaderWorker(dal)
            {
                GetDetails = withDetails
            }.GetByCode(new InventoryHeaderKey() { Number = id });
        }
        [HttpPost]
        [Route("inventory/find/")]
        public async Task<IList<InventoryHeaderInfo>> Find(InventoryHeaderFilterModel filter)
        {
            InventoryHeaderWorker worker = new(dal);
            FindOptions options = CreateFindOptions(filter.filter);
            return await worker.GetAll(options);
        }

        /// <summary>
        /// Type and Statut each add an equality criterion only when present. A null filter, or one
        /// with both fields null, yields empty options, so Find then queries with no criteria.
        /// </summary>
        private FindOptions CreateFindOptions(InventoryHeaderFilter filter)
        {
            FindOptions options = new FindOptions();
            if (filter?.Type != null)
            {
                options.AddCriterion(Criteria.Equals(InvcuveFields.TYPINV_IE, filter.Type));
            }
            if (filter?.Statut != null)
            {
                options.AddCriterion(Criteria.Equals(InvcuveFields.STAINV_IE, filter.Statut));
            }
            return options;
        }

        [HttpPut]
        [Route("inventory/{id}/changeStatut/{statut}")]
        public async Task ChangeStatut(string id, InventoryHeaderInfo.InventoryStatus statut)
        {
            // A status change goes through InventoryHandler, built with the mediator, rather than
            // through a worker. The handler call sits between opening and committing the
            // transaction.
            InventoryHandler inventoryHandler = new InventoryHandler(dal, mediator);
            await dal.Dal.OpenTransactionAsync();
            await inventoryHandler.ChangeStatus(id, statut);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPost]
        [Route("inventory/header/")]
        public async Task<InventoryHeaderInfo> Create(InventoryHeaderInfo inventoryHeader)
        {
            InventoryHeaderWorker worker = new InventoryHeaderWorker(dal);

            await dal.Dal.OpenTransactionAsync();
            var result = await worker.Create(inventoryHeader);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpPut]
        [Route("inventory/header/{numero}/")]
        public async Task<InventoryHeaderInfo> Update(string numero, InventoryHeaderInfo inventoryHeader)
        {
            // Update builds the worker with the mediator, whereas Create and Delete build it with
            // the data layer alone.
            InventoryHeaderWorker worker = new InventoryHeaderWorker(dal, mediator);

            await dal.Dal.OpenTransactionAsync();
            var result = await worker.Update(new InventoryHeaderKey() { Number = numero }, inventoryHeader);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpDelete]
        [Route("inventory/header/{numero}/")]
        public async Task Delete(string numero)
        {
            await dal.Dal.OpenTransactionAsync();
            await new InventoryHeaderWorker(dal).Delete(new InventoryHeaderKey() { Number = numero });
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPost]
        [Route("inventory/observation/")]
        public async Task CreateObservation(InventoryObservationInfo observationInfo)
        {
            InventoryObservationWorker worker = new InventoryObservationWorker(dal);

            await dal.Dal.OpenTransactionAsync();
            await worker.Create(observationInfo);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpGet]
        [Route("inventory/observation/{code}")]
        public async Task<InventoryObservationInfo> GetObservation(string code)
        {
            InventoryObservationWorker worker = new InventoryObservationWorker(dal);

            // The route code is the only key field used to fetch the observation.
            return await worker.GetByCode(new InventoryObservationKey() { Code = code });
        }

        [HttpPut]
        [Route("inventory/observation/{code}")]
        public async Task<InventoryObservationInfo> UpdateObservation(string code, InventoryObservationInfo observationInfo)
        {
           InventoryObservationWorker worker = new InventoryObservationWorker(dal);

            await dal.Dal.OpenTransactionAsync();
            var result = await worker.Update(new InventoryObservationKey() { Code = code }, observationInfo);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpDelete]
        [Route("inventory/observation/{code}")]
        public async Task DeleteObservation(string code)
        {
            InventoryObservationWorker worker = new InventoryObservationWorker(dal);

            await dal.Dal.OpenTransactionAsync();
            await worker.Delete(new InventoryObservationKey() { Code = code });
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpGet]
        [Route("inventory/observation/")]
        public async Task<IList<InventoryObservationInfo>> GetAllObservations()
        {
            InventoryObservationWorker worker = new InventoryObservationWorker(dal);
            FindOptions options = new FindOptions();
            // Restricts the list to observations whose ACTIVE_XX column holds the string form of
            // true. FindObservations lets the caller choose the flag instead.
            options.AddCriterion(Criteria.Equals(TabledFields.ACTIVE_XX, MappingTools.BoolToString(true)));
            return await worker.GetAll(options);
        }

        [HttpPost]
        [Route("inventory/observation/find/")]
        public async Task<IList<InventoryObservationInfo>> FindObservations(InventoryObservationFilterModel filter)
        {
            InventoryObservationWorker worker = new InventoryObservationWorker(dal);
            FindOptions options = CreateObservationFindOptions(filter.filter);
            return await worker.GetAll(options);
        }

        /// <summary>
        /// A null filter adds no criterion, so every observation is returned whatever its active
        /// flag. A non-null filter always constrains ACTIVE_XX to Actif, so Actif = false returns
        /// only inactive observations.
        /// </summary>
        private FindOptions CreateObservationFindOptions(InventoryObservationFilter filter)
        {
            FindOptions options = new FindOptions();
            if ( filter != null ) {
                options.AddCriterion(Criteria.Equals(TabledFields.ACTIVE_XX, MappingTools.BoolToString(filter.Actif)));
            }
            return options;
        }


    }
}
