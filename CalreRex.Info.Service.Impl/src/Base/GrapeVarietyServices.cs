/*
 * Exposes grape-variety records over HTTP under the CepageServices route, with list, read, create,
 * update and delete actions. Each action builds a fresh GrapeVarietyWorker from the two
 * data-access objects the controller holds and hands it the request data; the worker does the
 * reading and writing. The three write actions place the worker call between opening and
 * committing a transaction on dal.Dal, so that open, work, commit order has to be kept. The two
 * read actions run without opening a transaction.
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
    [Route("CepageServices")]
    [ApiExplorerSettings(GroupName = "Base")]
    public class GrapeVarietyServices : ControllerBase, IGrapeVarietyServices
    {
        /// <summary>
        /// Its Dal property carries the transaction that the write actions open and commit; the
        /// same object is also passed to every worker.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Not used directly by this controller; it is only passed on to each worker alongside dal.
        /// </summary>
        private IDalBase dalBase;

        public GrapeVarietyServices(IDalApports dal,IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<GrapeVarietyInfo>> GetAll()
        {
            // The worker receives null as its argument, and the list it yields is returned
            // unchanged.
            return await new GrapeVarietyWorker(dal,dalBase).GetAll(null);
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<GrapeVarietyInfo> Get(string id)
        {
            // The route segment becomes the Code of a GrapeVarietyKey, so GET CepageServices/XYZ
            // asks the worker for the key whose Code is "XYZ".
            return await new GrapeVarietyWorker(dal,dalBase).GetByCode(new GrapeVarietyKey { Code = id });
        }

        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<GrapeVarietyInfo> Create(GrapeVarietyInfo cepage)
        {
            // The transaction is opened before the worker is built, so every write the worker
            // makes through dal falls inside it.
            await this.dal.Dal.OpenTransactionAsync(default);
            GrapeVarietyInfo result= await new GrapeVarietyWorker(dal,dalBase).Create(cepage);
            // Reached only if Create returns without throwing; the info the worker returns is then
            // sent back to the caller.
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
        public async Task Update(string code, GrapeVarietyInfo cepage)
        {
            await this.dal.Dal.OpenTransactionAsync(default);
            // The route code is wrapped in its own key and passed separately from the body, so the
            // worker receives both the target key and the new data.
            await new GrapeVarietyWorker(dal,dalBase).Update(new GrapeVarietyKey { Code = code }, cepage);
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
            // Same open, work, commit sequence as the other writes; if Delete throws, the commit
            // line is not reached.
            await new GrapeVarietyWorker(dal,dalBase).Delete(new GrapeVarietyKey { Code = code });
            await this.dal.Dal.CommitTransactionAsync(default);
        }
    }
}
