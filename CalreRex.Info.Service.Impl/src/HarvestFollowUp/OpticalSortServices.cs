/*
 * Two POST endpoints feed the optical sort worker. One passes the current user code with a palette
 * code, and the other passes a whole result model. Each call builds a new OpticalSortWorker from
 * the injected data access wrapper, and only the results path also gives it the injected mediator.
 * Neither endpoint opens or commits a transaction here.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Mediator;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    [ApiController]
    [Route("TriOptiqueServices")]
    [ApiExplorerSettings(GroupName = "Harvest follow up")]
    public class OpticalSortServices : ControllerBase, IOpticalSortServices
    {
        #region Fields

        private readonly IDalApports dal;

        /// <summary>
        /// Used only by SubmitResults; Trigger builds its worker without it.
        /// </summary>
        private readonly IMediator mediator;

        #endregion

        #region Constructor(s)

        public OpticalSortServices(IDalApports dal, IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Envoi du signal de déclenchement du tri optique
        /// </summary>
        [HttpPost]
        [Route("portique")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)ApiStatusCode.NoData, "Entity does not exist with given code")]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Trigger(OpticalSortTriggerModel model)
        {
            // The user code comes from the current login, not from the request body. Only
            // PaletteCode is read from the model.
            await new OpticalSortWorker(dal).Trigger(Id.Security.Base.LoginValidation.GetCurrentUserCode(), model.PaletteCode);
        }

        /// <summary>
        /// Envoi des résultats de l'analyse optique pour une palette
        /// </summary>
        /// <param name="model">The model</param>
        [HttpPost]
        [Route("resultats")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)ApiStatusCode.NoData, "Entity does not exist with given code")]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task SubmitResults(OpticalSortResultModel model)
        {
            // The whole model is passed to the worker unchanged, together with the mediator.
            await new OpticalSortWorker(dal, mediator).SumbitResults(model);
        }
        #endregion
    }
}
