/*
 * Exposes quality criteria over HTTP under the QualityCriterionServices route, with list, read,
 * create, update and delete actions. Both read actions take an optional details query flag that
 * defaults to true and pass it straight to the worker. The three write actions place the worker
 * call between opening and committing a transaction on dal.Dal. Each action creates its own
 * QualityCriterionWorker from the two data-access objects set by the constructor.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace CalreRex.Info.Service.Impl.Base
{
    [ApiController]
    [Route("QualityCriterionServices")]
    [ApiExplorerSettings(GroupName = "Base")]
    public class QualityCriterionServices : ControllerBase, IQualityCriterionServices
    {
        /// <summary>
        /// Its Dal property carries the transaction used by the write actions; it is also handed to
        /// each worker.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Only passed on to each worker; this controller makes no direct use of it.
        /// </summary>
        private IDalBase dalBase;

        public QualityCriterionServices(IDalApports dal,IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        [HttpGet]
        [Route("{code}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<QualityCriterionInfo> Get(string code, [FromQuery(Name = "details")] bool withDetails = true)
        {
            
            // GET QualityCriterionServices/ABC?details=false arrives with code "ABC" and
            // withDetails false; leaving out details keeps it true.
            QualityCriterionWorker worker = new QualityCriterionWorker(dal,dalBase);
            // The code reaches the worker as a plain string, unlike Update and Delete, which wrap
            // it in a QualityCriterionKey first.
            return await worker.GetByCode(code,withDetails);
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<QualityCriterionInfo>> GetAll([FromQuery(Name = "details")] bool withDetails = true)
        {
            QualityCriterionWorker worker = new QualityCriterionWorker(dal,dalBase);
            // The same details flag is forwarded once and applies to the whole list.
            return await worker.GetAll(withDetails);
        }

        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<QualityCriterionInfo> Create(QualityCriterionInfo critere)
        {
            // Opening the transaction first puts every write made by Create inside it.
            await this.dal.Dal.OpenTransactionAsync(default);
            QualityCriterionInfo result = await new QualityCriterionWorker(dal,dalBase).Create(critere);
            // Runs only after Create completes without throwing; the worker's result is returned
            // after the commit.
            await this.dal.Dal.CommitTransactionAsync(default);
            return result;
        }

        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Update(string code, QualityCriterionInfo critere)
        {
            await this.dal.Dal.OpenTransactionAsync(default);
            // The route code goes in as a QualityCriterionKey separate from the body, so the
            // worker receives both the target and the new values.
            await new QualityCriterionWorker(dal,dalBase).Update(new QualityCriterionKey { Code = code }, critere);
            await this.dal.Dal.CommitTransactionAsync(default);
        }

        [HttpDelete]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Data cannot be deleted", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Delete(string code)
        {
            await this.dal.Dal.OpenTransactionAsync(default);
            // Same open, work, commit order as the other writes; if Delete throws, the commit line
            // is never reached.
            await new QualityCriterionWorker(dal,dalBase).Delete(new QualityCriterionKey { Code = code });
            await this.dal.Dal.CommitTransactionAsync(default);
        }
    }
}
