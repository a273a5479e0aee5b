/*
 * Exposes HTTP endpoints under the "TransfertLotServices" route to list, read and create batch
 * transfers. Each request builds a new BatchTransferWorker from the injected data access objects
 * and mediator and hands the work to it. The read endpoints return the worker's task as is, while
 * Transfer runs the worker inside a transaction opened and committed on the dal's Dal.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mediator;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Service.Harvest;

namespace CalreRex.Info.Service.Impl.Harvest
{
    [ApiController]
    [Route("TransfertLotServices")]
    [ApiExplorerSettings(GroupName = "Harvest")]
    public class GrapeBatchTransferServices : ControllerBase, IGrapeBatchTransferServices
    {
        private readonly IDalBase dalBase;
        private readonly IDalApports dal;
        private readonly IMediator mediator;

        /// <summary>
        /// The worker is built with dalBase first and dal second, the same order as this
        /// constructor, which is the reverse of GrapeBatchServices.
        /// </summary>
        public GrapeBatchTransferServices(IDalBase dalBase, IDalApports dal, IMediator mediator)
        {
            this.dalBase = dalBase;
            this.dal = dal;
            this.mediator = mediator;
        }

        #region End-Points

        [HttpGet]
        [Route("{annee}/{centre}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If center is not authorized to current user", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public Task<IList<BatchTransferInfo>> GetAll(string annee, string centre, [FromQuery] bool withDetails = false)
        {
            // The task is returned without awaiting and no transaction is opened, because this
            // endpoint only reads. withDetails is false when the query string leaves it out.
            return new BatchTransferWorker(this.dalBase, this.dal, this.mediator).GetAll(annee, centre, withDetails);
        }

        [HttpGet]
        [Route("{annee}/{centre}/{numero}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If center is not authorized to current user", null)]
        [SwaggerResponse(404, "Entity does not exist with given code", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public Task<BatchTransferInfo> Get(string annee, string centre, string numero, [FromQuery] bool withDetails = false)
        {
            return new BatchTransferWorker(this.dalBase, this.dal, this.mediator).Get(annee, centre, numero, withDetails);
        }

        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If center is not authorized to current user", null)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<BatchTransferInfo> Transfer(BatchTransferModel transfer)
        {
            // The transaction must be open before the worker runs so that its writes belong to it.
            await this.dal.Dal.OpenTransactionAsync().ConfigureAwait(false);
            var result = await new BatchTransferWorker(this.dalBase, this.dal, this.mediator).Transfer(transfer).ConfigureAwait(false);
            // The commit is reached only if the worker's Transfer completes without throwing.
            await this.dal.Dal.CommitTransactionAsync().ConfigureAwait(false);
            return result;
        }

        #endregion
    }
}
