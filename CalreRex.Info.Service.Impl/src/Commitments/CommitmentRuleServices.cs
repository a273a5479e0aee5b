/*
 * Exposes commitment rules over HTTP, handing every operation to a CommitmentRuleWorker built per
 * request from the two DALs. Create, Update and Delete wrap the worker call in a transaction on
 * the applications DAL: it is opened before the call and committed after it, so the commit is
 * reached only when the worker returns without throwing. Get and GetAll read without opening a
 * transaction. For delete and update, the route code is wrapped in a CommitmentRuleKey, while the
 * reads pass the raw code string.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Commitments;
using CalreRex.Info.Model.Commitments;
using CalreRex.Info.Service.Commitments;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Commitments
{
    /// <summary>
    /// Services dealing with commitment rules
    /// </summary>
    [ApiController]
    [Route("RegleEngagementServices")]
    [ApiExplorerSettings(GroupName = "Commitments")]
    public class CommitmentRuleServices : ControllerBase, ICommitmentRuleServices
    {
        /// <summary>
        /// Applications DAL: its Dal property carries the transaction, and the whole object is also
        /// handed to each worker.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Database DAL, only passed through to CommitmentRuleWorker; this class makes no direct
        /// call on it.
        /// </summary>
        private IDalBase dalBase;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Identifier Applications' DAL</param>
        /// <param name="dalBase">Identifier Database's DAL</param>
        public CommitmentRuleServices(IDalApports dal, IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        /// Creates a new commitment rule
        /// </summary>
        /// <param name="critere">Commitment rule informations</param>
        /// <returns>Complete commitment rule informations (Code generated)</returns>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<CommitmentRuleInfo> Create(CommitmentRuleInfo critere)
        {
            // Opened first so the worker's Create runs with a transaction already open on this
            // DAL.
            await this.dal.Dal.OpenTransactionAsync();
            CommitmentRuleInfo result = await new CommitmentRuleWorker(this.dal, this.dalBase).Create(critere);
            // Committed only once Create has returned; if Create throws, this line is skipped and
            // the generated info is never returned.
            await this.dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <summary>
        /// Deletes a commitment rule
        /// </summary>
        /// <param name="code">Commitment rule's code</param>
        [HttpDelete]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Data cannot be deleted", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete(string code)
        {
            await this.dal.Dal.OpenTransactionAsync();
            // A fresh worker is built for each call, so no worker state carries over between
            // requests.
            CommitmentRuleWorker worker = new CommitmentRuleWorker(this.dal, this.dalBase);
            // The route code is wrapped into the key. Whether the rule exists and may be deleted
            // is left to the worker, as the controller makes no check of its own.
            await worker.Delete(new CommitmentRuleKey() { Code = code });
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Finds a commitment rule informations
        /// </summary>
        /// <param name="code">Commitment rule code</param>
        /// <param name="withDetails">Details must be included</param>
        /// <returns>The commitment rule informations for provided key</returns>
        [HttpGet]
        [Route("{code}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<CommitmentRuleInfo> Get(string code, bool withDetails = true)
        {
            // Read-only path with no transaction. Since withDetails is not a route value, it binds
            // from the query string and defaults to true when omitted.
            return await new CommitmentRuleWorker(this.dal, this.dalBase).GetByCode(code, withDetails);
        }

        /// <summary>
        /// Finds all commitment rules informations
        /// </summary>
        /// <param name="withDetails">Details must be included</param>
        /// <returns>All commitment rules informations</returns>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<CommitmentRuleInfo>> GetAll(bool withDetails = true)
        {
            // Like Get, this opens no transaction and gives the worker no paging or filter, so the
            // whole list comes back.
            return await new CommitmentRuleWorker(this.dal, this.dalBase).GetAll(withDetails);
        }

        /// <summary>
        /// Updates a comitment rule informations
        /// </summary>
        /// <param name="code">Commitment rule's code</param>
        /// <param name="critere">May be completed informations</param>
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update(string code, CommitmentRuleInfo critere)
        {
            await this.dal.Dal.OpenTransactionAsync();
            CommitmentRuleWorker worker = new CommitmentRuleWorker(this.dal, this.dalBase);
            // The rule to change is named by the route code wrapped in a key, and the body is
            // passed alongside it as the new data.
            await worker.Update(new CommitmentRuleKey() { Code = code }, critere);
            await this.dal.Dal.CommitTransactionAsync();
        }
    }
}
