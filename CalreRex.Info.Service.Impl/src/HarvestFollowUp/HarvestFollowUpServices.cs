/*
 * Exposes harvest follow-up HTTP endpoints for advancement records and parcel statuses. Writes go
 * through AdvancementWorker or ParcelStatusWorker, and reads build FindOptions queries against
 * managers obtained from ManagerFactory. Every write opens a transaction on this.dal.Dal and
 * passes that same data access to the worker. It rolls back and rethrows on any exception, and
 * commits only once the worker returns. The sync endpoint runs a batch of create, update and
 * disable operations inside one transaction and gathers validation errors before deciding whether
 * to commit. Reads filter on the year plus either a deliverer code and identifier or a viniteca
 * identifier; list reads throw DataNotFoundException when nothing matches, while sum reads return
 * a total.
 */
using CalreRex.Data.Base.Business;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Solrinex.Model;
using CalreRex.Info.Business.HarvestFollowUp.Advancement;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Exceptions.Data;
using Id.Common.Exceptions.Functional;
using Id.Common.Logging;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Solrinex.Info.Mapping;
using Id.Service.Base;
using Id.Service.RabbitMq;
using Id.Service.Signalr;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    /// <summary>
    /// All routes sit under SuiviCueilletteServices: those under avancement handle advancement
    /// records and those under etat handle parcel statuses.
    /// </summary>
    [ApiController]
    [Route("SuiviCueilletteServices")]
    [ApiExplorerSettings(GroupName = "Harvest follow up")]
    public class HarvestFollowUpServices : ControllerBase, IHarvestFollowUpServices, IService
    {

        /// <summary>
        /// Data access wrapper whose Dal is where transactions are opened, committed and rolled
        /// back, and which every worker and manager call receives, so the work of one request
        /// shares the same transaction.
        /// </summary>
        readonly IDalApports dal;
        /// <summary>
        /// Not used directly in this class; it is only handed to each worker created per request.
        /// </summary>
        readonly Id.Common.Mediator.IMediator mediator;

        public HarvestFollowUpServices(IDalApports dal,
                                       Id.Common.Mediator.IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        [HttpGet]
        [Route("avancement/{idt}")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<AdvancementInfo> GetAdvancement(string idt)
        {
            // A worker is built per call from the current Dal and mediator, and this endpoint
            // opens no transaction around it.
            var worker = new AdvancementWorker(this.dal.Dal, this.mediator);
            return await worker.GetAdvancement(idt);
        }


        [HttpPost]
        [Route("avancement/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<AdvancementInfo> AddAdvancement(AdvancementHeaderInfo avancement)
        {
            // The worker is created before the transaction opens, but its writes go through the
            // same Dal on which the transaction is opened next.
            var worker = new AdvancementWorker(this.dal.Dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            AdvancementInfo result;
            // Any exception from the worker rolls back what this request wrote and is rethrown
            // unchanged, so the caller sees the original error.
            try
            {
                result = await worker.AddAdvancement(avancement);
            }
            catch
            {
                await this.dal.Dal.RollbackTransactionAsync();
                throw;
            }

            // Commit runs only after the worker returned normally.
            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        [HttpPut]
        [Route("avancement/{idt}")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<AdvancementInfo> UpdateAdvancement(string idt, UpdateAdvancementModel model)
        {
            var worker = new AdvancementWorker(this.dal.Dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            AdvancementInfo result;
            try
            {
                // model.Advancement is read inside the try, so a null model also takes the
                // rollback path.
                result = await worker.UpdateAdvancement(idt, model.Advancement);
            }
            catch
            {
                await this.dal.Dal.RollbackTransactionAsync();
                throw;
            }

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }


        [HttpDelete]
        [Route("avancement/{idt}/")]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task DisableAdvancement(string idt)
        {
            // The DELETE verb maps to DisableAdvancement on the worker, with the same open,
            // rollback-on-throw and commit sequence as the other writes and no return value.
            var worker = new AdvancementWorker(this.dal.Dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            try
            {
                await worker.DisableAdvancement(idt);
            }
            catch
            {
                await this.dal.Dal.RollbackTransactionAsync();
                throw;
            }

            await this.dal.Dal.CommitTransactionAsync();
        }


        [HttpGet]
        [Route("avancement/{annee}/apports/{livreur}/{idt}/sumup/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<double> GetApportsAdvancement(string annee, string livreur, string idt)
        {
            // Totals AVANCE_MA over rows matching the year, deliverer and identifier together,
            // counting only rows whose ACTIVE_XX is true.
            var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            findOptions.AddCriterion(Criteria.Equals("CODTIE_TI", livreur));
            findOptions.AddCriterion(Criteria.Equals("IDENTP_SU", idt));
            findOptions.AddCriterion(Criteria.Equals("ACTIVE_XX", true));

            // SumAsync is applied to the query from GetQuery, and when no row matches the result
            // is zero, not DataNotFoundException as in the list endpoints.
            return await manager.GetQuery(this.dal.Dal, findOptions).SumAsync(s => s.AVANCE_MA);
        }


        [HttpGet]
        [Route("avancement/{annee}/apports/{livreur?}/{idt?}/")]
        public async Task<IList<AdvancementInfo>> GetAllApportsAdvancement(string annee, string livreur = null, string idt = null)
        {
            var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            // idt narrows the search only when livreur is also given; if livreur is empty, idt is
            // ignored.
            if (!string.IsNullOrEmpty(livreur))
            {
                findOptions.AddCriterion(Criteria.Equals("CODTIE_TI", livreur));
                if (!string.IsNullOrEmpty(idt))
                {
                    findOptions.AddCriterion(Criteria.Equals("IDENTP_SU", idt));
                }
            }
            else
            {
                // Without a deliverer, rows with an empty CODTIE_TI or an empty IDENTP_SU are
                // excluded, so only rows tied to both a deliverer and an identifier are listed.
                findOptions.AddCriterion(Criteria.Different("CODTIE_TI", string.Empty));
                findOptions.AddCriterion(Criteria.Different("IDENTP_SU", string.Empty));
            }
            
            // Ordered by DATSAI_MA; the viniteca advancement list uses the same sort instruction.
            findOptions.AddToOrderBy(new SortInstruction("DATSAI_MA", true));

            var results = await manager.GetAllAsync(this.dal.Dal, findOptions);

            // A null or empty result becomes DataNotFoundException, so callers never get an empty
            // list. No ACTIVE_XX criterion is added, so inactive rows are listed along with active
            // ones.
            if (results == null || results.Count == 0)
                throw new DataNotFoundException();

            return MapperFacade.MapList<pmcuavc, AdvancementInfo>(results);
        }


        [HttpGet]
        [Route("avancement/{annee}/viniteca/{idt}/sumup/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<double> GetVinitecaAdvancement(string annee, string idt)
        {
            // Same as the deliverer sum but keyed on IDTVTK_MA alone, again counting only rows
            // whose ACTIVE_XX is true.
            var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            findOptions.AddCriterion(Criteria.Equals("IDTVTK_MA", idt));
            findOptions.AddCriterion(Criteria.Equals("ACTIVE_XX", true));

            return await manager.GetQuery(this.dal.Dal, findOptions).SumAsync(x => x.AVANCE_MA);
        }


        [HttpGet]
        [Route("avancement/{annee}/viniteca/{idt?}/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<AdvancementInfo>> GetAllVinitecaAdvancements(string annee, string idt = null)
        {
            var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            // With no idt, every row of the year with a non-empty IDTVTK_MA is returned, which
            // keeps rows without a viniteca identifier out of this list.
            if (!string.IsNullOrEmpty(idt))
            {
                findOptions.AddCriterion(Criteria.Equals("IDTVTK_MA", idt));
            }
            else
            {
                findOptions.AddCriterion(Criteria.Different("IDTVTK_MA", string.Empty));
            }
            
            findOptions.AddToOrderBy(new SortInstruction("DATSAI_MA", true));
            var results = await manager.GetAllAsync(this.dal.Dal, findOptions);

            if (results == null || results.Count == 0)
                throw new DataNotFoundException();

            return MapperFacade.MapList<pmcuavc, AdvancementInfo>(results);
        }


        [HttpPost]
        [Route("avancement/sync/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task SyncAdvancement(SyncAdvancementModel model)
        {
            // One worker and one transaction serve the whole batch, so all items are committed
            // together or rolled back together.
            var worker = new AdvancementWorker(this.dal.Dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            // Collects validation failures from every item so the caller receives them all in one
            // exception instead of only the first.
            var validations = new ValidationResult();

            foreach (var info in model.SyncInfos)
            {
                try
                {
                    // Create uses only Detail, Update uses Identifiant and Detail, and Delete uses
                    // Identifiant. An operation value outside these three cases matches no branch,
                    // and that item is skipped without error.
                    switch (info.Operation)
                    {
                        case SyncOperation.Create:
                            await worker.AddAdvancement(info.Detail);
                            break;
                        case SyncOperation.Update:
                            await worker.UpdateAdvancement(info.Identifiant, info.Detail);
                            break;
                        case SyncOperation.Delete:
                            await worker.DisableAdvancement(info.Identifiant);
                            break;
                    }
                }
                catch (DataValidationException exception)
                {
                    // A validation exception may carry no result. It is then rethrown after the
                    // whole batch is rolled back.
                    if (exception.Result != null)
                    {
                        // Merging lets the loop go on to the next item while earlier writes stay
                        // pending. Example: with three items where the second fails validation,
                        // the third still runs, then the whole batch including the first and third
                        // is rolled back and the second item's errors are thrown.
                        validations.Merge(exception.Result);
                    }
                    else
                    {
                        await this.dal.Dal.RollbackTransactionAsync();
                        throw;
                    }
                }
                catch
                {
                    // Any other exception stops the batch at once: the items already processed are
                    // rolled back and the error is rethrown.
                    await this.dal.Dal.RollbackTransactionAsync();
                    throw;
                }
            }

            // Commit happens only when no item reported a validation failure; otherwise every
            // item's writes are undone and the merged result is thrown.
            if (!validations.IsValid)
            {
                await this.dal.Dal.RollbackTransactionAsync();

                throw new DataValidationException(validations);
            }

            await this.dal.Dal.CommitTransactionAsync();
        }


        [HttpPost]
        [Route("etat/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<ParcelStatusInfo> SetParcelStatus(ParcelStatusHeaderInfo status)
        {
            // Parcel status writes use ParcelStatusWorker with the same transaction sequence as
            // the advancement writes.
            var worker = new ParcelStatusWorker(this.dal.Dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            ParcelStatusInfo result;
            try
            {
                result = await worker.SetStatus(status);
            }
            catch
            {
                await this.dal.Dal.RollbackTransactionAsync();
                throw;
            }

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        [HttpGet]
        [Route("etat/{annee}/viniteca/{idt?}/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ParcelStatusInfo>> GetAllVinitecaStatuses(string annee, string idt = null)
        {
            // Statuses come from the status manager, and the viniteca filter uses the IDTVTK_ME
            // column, not the IDTVTK_MA column used for advancements.
            var manager = ManagerFactory.GetManager<IParcelStatusManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            // Unlike the advancement list, an empty idt adds no exclusion, so every status of the
            // year is returned, and no sort order is set.
            if (!string.IsNullOrEmpty(idt))
            {
                findOptions.AddCriterion(Criteria.Equals("IDTVTK_ME", idt));
            }

            var results = await manager.GetAllAsync(this.dal.Dal, findOptions);

            if (results == null || results.Count == 0)
                throw new DataNotFoundException();

            return MapperFacade.MapList<pmcueta, ParcelStatusInfo>(results);
        }


        [HttpGet]
        [Route("etat/{annee}/apports/{livreur?}/{idt?}/")]
        [SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ParcelStatusInfo>> GetAllApportsStatuses(string annee, string livreur = null, string idt = null)
        {
            var manager = ManagerFactory.GetManager<IParcelStatusManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            // Same deliverer and identifier narrowing as the advancement list. Without livreur, no
            // further criterion is added, so every status of the year comes back, including rows
            // with empty codes.
            if (!string.IsNullOrEmpty(livreur))
            {
                findOptions.AddCriterion(Criteria.Equals("CODTIE_TI", livreur));
                if (!string.IsNullOrEmpty(idt))
                {
                    findOptions.AddCriterion(Criteria.Equals("IDENTP_SU", idt));
                }
            }

            var results = await manager.GetAllAsync(this.dal.Dal, findOptions);

            if (results == null || results.Count == 0)
                throw new DataNotFoundException();

            return MapperFacade.MapList<pmcueta, ParcelStatusInfo>(results);
        }



    }
}
