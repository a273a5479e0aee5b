/*
 * Deletes and submits expeditions over HTTP, with each action checking the same access right
 * before touching data. After the check, the action opens a transaction on the Apports data layer,
 * passes the model to ExpeditionWorker and commits; if the worker throws, the method exits before
 * the commit. PostDeleteExpeditions adds a POST route that leads to the same delete path.
 */
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Expedition;
using CalreRex.Info.Model.Expeditions;
using CalreRex.Info.Service.Environment;
using CalreRex.Info.Service.Expeditions;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Expeditions
{
    [ApiController]
    [Route("ExpeditionServices")]
    [ApiExplorerSettings(GroupName = "Expeditions")]
    public class ExpeditionServices : ControllerBase, IExpeditionServices
    {
        /// <summary>
        /// Used only for the authorization check; data changes go through dal.
        /// </summary>
        private Data.Base.IDalBase dalBase;
        private Data.Entities.IDalApports dal;
        public ExpeditionServices(Data.Base.IDalBase dalBase,
            Data.Entities.IDalApports dal)
        {
            this.dalBase = dalBase;
            this.dal = dal;
        }

        [HttpDelete]
        [Route("expeditions/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task DeleteExpeditions([FromBody] DeleteExpeditionsModel model)
        {
            // Runs before the transaction opens, so no transaction is started until this call
            // returns.
            await new AuthorizationEvaluator(this.dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_EXPCLT");

            await this.dal.Dal.OpenTransactionAsync();
            await new ExpeditionWorker(this.dal.Dal).DeleteExpeditions(model.Filters);
            // This line is reached only when DeleteExpeditions returns normally; an exception
            // leaves the method before it.
            await this.dal.Dal.CommitTransactionAsync();
        }

        [HttpPost]
        [Route("expeditions/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ExpeditionHeader>> SubmitExpeditions(SubmitExpeditionsModel model)
        {
            // Uses the same right as the delete action, so any user allowed to delete can also
            // submit.
            await new AuthorizationEvaluator(this.dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_EXPCLT");

            await this.dal.Dal.OpenTransactionAsync();
            IList<ExpeditionHeader> result = await new ExpeditionWorker(this.dal.Dal).SubmitExpeditions(model.Description);
            // The headers are returned only after the commit, so a caller never receives them when
            // committing throws.
            await this.dal.Dal.CommitTransactionAsync();
            return result;
        }


        [HttpPost]
        [Route("expeditions/remove/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task PostDeleteExpeditions(DeleteExpeditionsModel model)
        {
            // Delegates entirely to DeleteExpeditions, so the same access check and transaction
            // apply; the model comes from the request body because ApiController binds complex
            // types from there.
            await DeleteExpeditions(model);
        }
    }
}
