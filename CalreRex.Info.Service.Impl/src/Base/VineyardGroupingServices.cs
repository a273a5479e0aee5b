/*
 * Maps HTTP create, read, update and delete calls on vineyard groupings to a
 * VineyardGroupingWorker, built anew for each call from the two injected data-access objects.
 * Route strings become VineyardGroupingKey values whose Code names the grouping. The two reads
 * call the worker directly. Create, update and delete each run between OpenTransactionAsync and
 * CommitTransactionAsync on dal.Dal, so the worker's writes are committed only once it returns
 * without throwing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using dataBase = CalreRex.Data.Base;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Vineyard grouping services implementation
    /// </summary>
    [ApiController]
    [Route("RegroupementCruServices")]
    [ApiExplorerSettings(GroupName = "Base")]
    public class VineyardGroupingServices : ControllerBase, Info.Service.Base.IVineyardGroupingServices
    {
        /// <summary>
        /// Data-access object whose Dal member opens and commits the write transactions; it is also
        /// handed to every worker.
        /// </summary>
        private readonly IDalApports dal;

        /// <summary>
        /// Second data-access object, passed only to the worker and never used directly in this
        /// class.
        /// </summary>
        private readonly dataBase.IDalBase dalBase;

        /// <summary>
        /// Both dependencies arrive through the constructor and are shared by every worker that
        /// this controller instance creates.
        /// </summary>
        public VineyardGroupingServices(IDalApports dal, dataBase.IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        /// All vineyard groupings
        /// </summary>
        /// <returns>List of vineyard groupings</returns>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200, type: typeof(IList<VineyardGroupingInfo>))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<VineyardGroupingInfo>> GetAll()
        {
            // Passes null as the worker's only GetAll argument, so nothing from the request
            // reaches the worker on this route.
            return await new VineyardGroupingWorker(dal, dalBase).GetAll(null);
        }

        /// <summary>
        /// Gets vineyard grouping by its code
        /// </summary>
        /// <param name="id">Vineyard grouping code</param>
        /// <returns>Vineyard grouping</returns>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200, type: typeof(VineyardGroupingInfo))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<VineyardGroupingInfo> Get(string id)
        {
            // The route value id is copied into the key's Code, so a GET on
            // RegroupementCruServices/A1 asks the worker for Code "A1"; the worker's result is
            // returned unchanged.
            return await new VineyardGroupingWorker(dal, dalBase).GetByCode(new VineyardGroupingKey() { Code = id });
        }

        /// <summary>
        /// Creates a new vineyard grouping
        /// </summary>
        /// <param name="vineyardGrouping">Vineyard grouping to create</param>
        /// <returns>Created vineyard grouping</returns>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200, type: typeof(VineyardGroupingInfo))]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<VineyardGroupingInfo> Create(VineyardGroupingInfo vineyardGrouping)
        {
            // The transaction is opened before the worker runs so that its write falls inside it;
            // if Create throws, CommitTransactionAsync is never reached and the exception leaves
            // this method with nothing committed here.
            await dal.Dal.OpenTransactionAsync();
            VineyardGroupingInfo result = await new VineyardGroupingWorker(dal, dalBase).Create(vineyardGrouping);
            await dal.Dal.CommitTransactionAsync();
            // The grouping returned by the worker, not the request body, is sent back, so any
            // value the worker sets during creation shows up in the response.
            return result;
        }

        /// <summary>
        /// Updates an existing vineyard grouping
        /// </summary>
        /// <param name="code">Vineyard grouping code</param>
        /// <param name="vineyardGrouping">Vineyard grouping infos</param>
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update(string code, VineyardGroupingInfo vineyardGrouping)
        {
            await dal.Dal.OpenTransactionAsync();
            // The key comes from the route segment and the body is passed separately; how a code
            // inside the body relates to that key is left to the worker.
            await new VineyardGroupingWorker(dal, dalBase).Update(new VineyardGroupingKey() { Code = code }, vineyardGrouping);
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Deletes existing vineyard grouping
        /// </summary>
        /// <param name="code">Vineyard grouping code</param>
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
            await dal.Dal.OpenTransactionAsync();
            // Same open, work, commit order as Create: the delete is committed only if the worker
            // returns normally.
            await new VineyardGroupingWorker(dal, dalBase).Delete(new VineyardGroupingKey() { Code = code });
            await dal.Dal.CommitTransactionAsync();
        }
    }
}
