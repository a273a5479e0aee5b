using System.Threading.Tasks;
using CalreRex.Info.Model.Harvest;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using SystemTextJsonPatch;
using Id.Service.Base;
using CalreRex.Info.Service.Harvest;
using CalreRex.Data.Entities;
using CalreRex.Data.Base;
using Id.Common.Mediator;
using Id.Common.Query;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using System.Collections.Generic;
using Id.Common;
using Id.Common.Mapping;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Data.Base.Business.Rights;
using Id.Security.Base;
using CalreRex.Data.Base.Model;
using Id.Common.Query.Criteria;

namespace CalreRex.Info.Service.Impl.Harvest
{
    /// <summary>
    /// Controller for harvest grape batches; each action builds a new GrapeBatchWorker from the
    /// injected data access and mediator, so no state is kept between requests.
    /// </summary>
    [ApiController]
    [Route("LotRaisinServices")]
    [ApiExplorerSettings(GroupName = "Harvest")]
    public class GrapeBatchServices : ControllerBase, IGrapeBatchServices
    {
        /// <summary>
        /// Write actions open and commit their transaction on dal.Dal, so every step of one request
        /// must use this same connection.
        /// </summary>
        private readonly IDalApports dal;
        private readonly IDalBase dalBase;
        private readonly IMediator mediator;
        public GrapeBatchServices(IDalApports dal, IDalBase dalBase, IMediator mediator)
        {
            this.dal = dal;
            this.dalBase = dalBase;
            this.mediator = mediator;
        }

        #region MethodesDepuisVueAsync
        /// <summary>
        /// This method allows to fetch batches for a specific year and center
        /// </summary>
        /// <param name="annee">Year of the batch</param>
        /// <param name="centre">Batch center</param>
        /// <param name="withDetails">Must the batch detail be fetched, default to false</param>
        /// <returns>List of all batch</returns>
        [HttpGet]
        [Route("{annee}/{centre}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<GrapeBatchInfo>> GetAll(string annee, string centre, [FromQuery] bool withDetails = false)
        {
            // Read-only path: no transaction is opened here, unlike the write actions below.
            return await new GrapeBatchWorker(this.dal, this.dalBase, this.mediator)
                .GetAll(annee, centre, withDetails)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// This method allows to fetch batches with given criteria
        /// </summary>
        /// <param name="model">Criteria to search harvest batch</param>
        /// <returns>List of harvest batch matching with given criteria</returns>
        [HttpPost]
        [Route("find")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<GrapeBatchInfo>> Find(GrapeBatchFindModel model)
        {
            // Same worker GetAll as the route-based list, but driven by the posted criteria
            // instead of year and center.
            return await new GrapeBatchWorker(this.dal, this.dalBase, this.mediator)
                .GetAll(model)
                .ConfigureAwait(false);
        }
        #endregion

        #region MethodesDefaut
        /// <summary>
        ///     This method allows to fetch a specific batch
        /// </summary>
        /// <param name="annee">Year of the batch</param>
        /// <param name="centre">Batch center</param>
        /// <param name="numero">Batch number</param>
        /// <param name="withDetails">Must the batch detail be fetched, default to false</param>
        /// <returns>Batch matching with given code</returns>
        [HttpGet]
        [Route("{annee}/{centre}/{numero}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<GrapeBatchInfo> Get(string annee, string centre, string numero, [FromQuery] bool withDetails = false)
        {
            var worker = new GrapeBatchWorker(this.dal, this.dalBase, this.mediator);
            // Year, center and number together form the batch key; the same three route segments
            // are used by Get, Update and Patch.
            var key = new GrapeBatchKey
            {
                Year = annee,
                Center = centre,
                Number = numero
            };
            return await worker
                .GetByCode(key, withDetails)
                .ConfigureAwait(false);
        }

        /// <summary>
        ///     This method allows to create a specific new batch
        /// </summary>
        /// <param name="lot">Harvest batch to insert into database</param>
        /// <returns>Harvest batch entity inserted in database</returns>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to this option", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<GrapeBatchInfo> Create(GrapeBatchInfo lot)
        {
            // The transaction is opened before the worker runs so that everything Create writes is
            // committed together. If Create throws, the commit below is skipped and nothing is
            // committed.
            await this.dal.Dal.OpenTransactionAsync().ConfigureAwait(false);
            var result = await new GrapeBatchWorker(this.dal, this.dalBase, this.mediator).Create(lot)
                .ConfigureAwait(false);
            // The commit comes only after the worker returns, so a business error raised inside
            // Create never reaches it.
            await this.dal.Dal.CommitTransactionAsync().ConfigureAwait(false);
            return result;
        }

        /// <summary>
        ///     This method allows to update a sepecific batch
        /// </summary>
        /// <param name="annee">Harvest batch citeria</param>
        /// <param name="centre">Harvest batch citeria</param>
        /// <param name="numero">Harvest batch citeria</param>
        /// <param name="lot">New information for harvest batch</param>
        [HttpPut]
        [Route("{annee}/{centre}/{numero}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to this option", null)]
        [SwaggerResponse(404, "Entity does not exist with given code", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update(string annee, string centre, string numero, GrapeBatchInfo lot)
        {
            // The key is taken from the route, not from the body, so the batch that gets replaced
            // is the one named in the URL.
            await this.dal.Dal.OpenTransactionAsync().ConfigureAwait(false);
            var worker = new GrapeBatchWorker(this.dal, this.dalBase, this.mediator);
            var key = new GrapeBatchKey
            {
                Year = annee,
                Center = centre,
                Number = numero
            };
            // Update runs inside the open transaction; a failure skips the commit below.
            await worker
                .Update(key, lot)
                .ConfigureAwait(false);
            await this.dal.Dal.CommitTransactionAsync().ConfigureAwait(false);
        }

        /// <summary>
        ///     This method allows to partially update a sepecific harvest batch
        /// </summary>
        /// <param name="annee">Harvest batch citeria</param>
        /// <param name="centre">Harvest batch citeria</param>
        /// <param name="numero">Harvest batch citeria</param>
        /// <param name="patch">New information for harvest batch</param>
        [HttpPatch]
        [Route("{annee}/{centre}/{numero}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to this option", null)]
        [SwaggerResponse(404, "Entity does not exist with given code", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Patch(string annee, string centre, string numero, [FromBody] JsonPatchDocument<GrapeBatchInfo> patch)
        {
            // The patch document is passed to the worker as it came in; it is applied inside the
            // transaction, so a rejected patch leaves nothing committed.
            await this.dal.Dal.OpenTransactionAsync().ConfigureAwait(false);
            var worker = new GrapeBatchWorker(this.dal, this.dalBase, this.mediator);
            var key = new GrapeBatchKey
            {
                Year = annee,
                Center = centre,
                Number = numero
            };
            await worker
                .Patch(key, patch)
                .ConfigureAwait(false);
            await this.dal.Dal.CommitTransactionAsync().ConfigureAwait(false);
        }
        #endregion

        #region AutreMethodes

        /// <summary>
        /// Updates batches delivery information for the specified year and center
        /// </summary>
        /// <param name="model">Model containing the year and center for which to update delivery information</param>
        [HttpPost]
        [Route("majInfosLots")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to this option", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]

        public async Task UpdateDeliveryInformations(UpdateDeliveryInformationsModel model)
        {
            // The rights check runs before any transaction is opened, so a refused user never
            // starts one.
            string code = LoginValidation.GetCurrentUserCode();
            // Only users at SpecificRights level or higher may refresh delivery data for a whole
            // year and center.
            await new AuthorizationEvaluator(dalBase).CheckMinimumUserLevel(code, UserLevel.SpecificRights);
            await this.dal.Dal.OpenTransactionAsync().ConfigureAwait(false);
            FindOptions co = new FindOptions();
            // Both criteria are combined, so only batches matching the given year and the given
            // center are loaded; an unknown pair yields an empty array and nothing is updated.
            co.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, model.Year));
            co.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, model.Center));
            // The entities are read on dal.Dal, the connection holding the open transaction, so
            // the read and the delivery-data update share one commit.
            IList<pbplots> lots = await ManagerFactory.GetManager<Data.Entities.Manager.Harvest.Batch.IGrapesBatchManager>().GetAllAsync(dal.Dal, co);
            // The helper works on GrapeBatchInfo, so the pbplots entities are mapped first; every
            // batch of the year and center is passed in one call.
            IList<GrapeBatchInfo> result = MapperFacade.MapList<pbplots, GrapeBatchInfo>(lots);
            await new GrapeBatchHelper(this.dal).UpdateDeliveryData(result).ConfigureAwait(false);
            // The commit is reached only if UpdateDeliveryData completes, so the whole refresh is
            // kept or dropped together.
            await this.dal.Dal.CommitTransactionAsync().ConfigureAwait(false);
        }
        #endregion
    }
}
