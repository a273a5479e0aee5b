/*
 * Exposes read and write endpoints for team compositions of a campaign year and hands all the work
 * to HarvestTeamCompositionWorker. Each call builds a new worker from the injected data access
 * wrapper. Both list endpoints end in the same worker GetAll call: one builds the filter from
 * route and query values, the other takes the filter from the request body. Create, Update and
 * Delete open a transaction on the wrapper's Dal, run the worker call, then commit. If the worker
 * throws, the commit line is not reached. The read endpoints open no transaction here.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Teams;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    [ApiController]
    [Route("SuiviEquipeServices")]
    [ApiExplorerSettings(GroupName = "Harvest follow up")]
    public class HarvestTeamCompositionServices : ControllerBase, IHarvestTeamCompositionServices
    {
        #region Fields

        /// <summary>
        /// Every worker built by this controller receives this same wrapper. Its Dal is the one the
        /// write endpoints open and commit transactions on.
        /// </summary>
        private readonly IDalApports dal;

        #endregion

        #region Constructor(s)

        public HarvestTeamCompositionServices(IDalApports dal)
        {
            this.dal = dal;
        }

        #endregion

        #region Methods
        ///<inheritdoc cref="IHarvestTeamCompositionServices.GetAll(string, string?, string?, bool?, bool)"/>
        [HttpGet]
        [Route("{annee}")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IEnumerable<HarvestTeamCompositionInfo>> GetAll
            ([FromRoute(Name = "annee")] string year,
            [FromQuery(Name = "equipe")] string? team = null,
            [FromQuery(Name = "utilisateur")] string? user = null,
            [FromQuery(Name = "actif")] bool? isActive = null,
            [FromQuery(Name = "historique")] bool history = false)
        {
            // Year, team, user and active flag come from the request. FromDate and ToDate are
            // always null, so this route cannot filter by date; Find accepts a filter that carries
            // them.
            var diagramManager = new HarvestTeamCompositionWorker(dal);
            var filter = new HarvestTeamCompositionFilterInfo()
            {
                Year = year,
                Teams = team is { } definedTeam
                    ? [definedTeam]
                    : null,
                User = user,
                IsActive = isActive,
                FromDate = null,
                ToDate = null
            };

            // The history flag comes from the historique query value and defaults to false. It is
            // passed on to the worker unchanged.
            return await diagramManager.GetAll(filter, history);
        }

        ///<inheritdoc cref="IHarvestTeamCompositionServices.Find(HarvestTeamCompositionFilterInfo, bool)"/>
        [HttpPost]
        [Route("find")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public Task<IEnumerable<HarvestTeamCompositionInfo>> Find(HarvestTeamCompositionFilterInfo filter, bool history = false)
        {
            var diagramManager = new HarvestTeamCompositionWorker(dal);

            // The worker's task is returned directly instead of being awaited here. The body's
            // filter is passed on unchanged, date bounds included.
            return diagramManager.GetAll(filter, history);
        }

        ///<inheritdoc cref="IHarvestTeamCompositionServices.Get(string, string, bool)"/>
        [HttpGet]
        [Route("{annee}/{identifiant}")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.ForbiddenData, "Requested data is not accessible with current user token")]
        [SwaggerResponse((int)ApiStatusCode.NoData, "Entity does not exist with given code")]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<HarvestTeamCompositionInfo> Get
            ([FromRoute(Name = "annee")] string year,
            [FromRoute(Name = "identifiant")] string identifier,
            [FromQuery(Name = "historique")] bool withHistory = false)
        {
            var diagramManager = new HarvestTeamCompositionWorker(dal);

            // Year and identifier together pick one composition. The same route pair addresses
            // Update and Delete.
            return await diagramManager.Get(year, identifier, withHistory);
        }

        ///<inheritdoc cref="IHarvestTeamCompositionServices.Create(HarvestTeamCompositionInfo)"/>
        [HttpPost]
        [Route("")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.InvalidRequest, "Request is not valid")]
        [SwaggerResponse((int)ApiStatusCode.ForbiddenData, "Requested data is not accessible with current user token")]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<string> Create(HarvestTeamCompositionInfo composition)
        {
            // The transaction is opened before the worker is built and run. The new identifier is
            // returned only after CommitTransactionAsync completes. If Create throws, no commit
            // happens and the exception leaves the method.
            await dal.Dal.OpenTransactionAsync();
            var resultIdentifier = await new HarvestTeamCompositionWorker(dal).Create(composition);
            await dal.Dal.CommitTransactionAsync();

            return resultIdentifier;
        }

        ///<inheritdoc cref="IHarvestTeamCompositionServices.Update(string, string, HarvestTeamCompositionInfo)"/>
        [HttpPut]
        [Route("{annee}/{identifiant}")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.InvalidRequest, "Request is not valid")]
        [SwaggerResponse((int)ApiStatusCode.ForbiddenData, "Requested data is not accessible with current user token")]
        [SwaggerResponse((int)ApiStatusCode.NoData, "Entity does not exist with given code")]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update([FromRoute(Name = "annee")] string year, [FromRoute(Name = "identifiant")] string identifier, HarvestTeamCompositionInfo composition)
        {
            await dal.Dal.OpenTransactionAsync();
            // The route year and identifier select the record, and the body carries the new
            // values. The open, run, commit order is the same as in Create.
            await new HarvestTeamCompositionWorker(dal).Update(year, identifier, composition);
            await dal.Dal.CommitTransactionAsync();
        }

        ///<inheritdoc cref="IHarvestTeamCompositionServices.Delete(string, string)"/>
        [HttpDelete]
        [Route("{annee}/{identifiant}")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.InvalidRequest, "Request is not valid")]
        [SwaggerResponse((int)ApiStatusCode.ForbiddenData, "Requested data is not accessible with current user token")]
        [SwaggerResponse((int)ApiStatusCode.NoData, "Entity does not exist with given code")]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete([FromRoute(Name = "annee")] string year, [FromRoute(Name = "identifiant")] string identifier)
        {
            await dal.Dal.OpenTransactionAsync();
            // The order is the same as in Create and Update. Nothing is returned, so success shows
            // only as the method completing without an exception.
            await new HarvestTeamCompositionWorker(dal).Delete(year, identifier);
            await dal.Dal.CommitTransactionAsync();
        }
        #endregion
    }
}
