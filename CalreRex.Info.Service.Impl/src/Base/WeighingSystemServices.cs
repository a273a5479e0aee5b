/*
 * Maps HTTP create, read, update and delete calls on weighing systems to a WeighingSystemWorker,
 * constructed for each call from the two injected data-access objects. Route strings are wrapped
 * in WeighingSystemKey values through their Code. Reads go straight to the worker. Each write is
 * framed by OpenTransactionAsync and CommitTransactionAsync on dal.Dal, and the commit only runs
 * when the worker returns without an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using dataBase = CalreRex.Data.Base;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Weighing system services implementation
    /// </summary>
    [ApiController]
    [Route("SystemePeseeServices")]
    [ApiExplorerSettings(GroupName = "Base")]
    public class WeighingSystemServices : ControllerBase, Info.Service.Base.IWeighingSystemServices
    {
        /// <summary>
        /// Provides the Dal member used to frame write transactions and is passed to each worker.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Passed through to the worker only; this class makes no direct call on it.
        /// </summary>
        private dataBase.IDalBase dalBase;

        /// <summary>
        /// The constructor only stores the two dependencies; every action reuses them for its own
        /// worker.
        /// </summary>
        public WeighingSystemServices(IDalApports dal, dataBase.IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        /// All weighing systems
        /// </summary>
        /// <returns>List of weighing systems</returns>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200, type: typeof(IList<WeighingSystemInfo>))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<WeighingSystemInfo>> GetAll()
        {
            // GetAll receives null as its only argument, so the request supplies no input to the
            // worker's listing.
            return await new WeighingSystemWorker(dal, dalBase).GetAll(null);
        }

        /// <summary>
        /// Gets weighing system by its code
        /// </summary>
        /// <param name="id">Weighing system code</param>
        /// <returns>Weighing system</returns>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200, type: typeof(WeighingSystemInfo))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<WeighingSystemInfo> Get(string id)
        {
            // The route value id becomes the key's Code; a GET on SystemePeseeServices/P2 asks the
            // worker for Code "P2" and returns whatever it yields.
            return await new WeighingSystemWorker(dal, dalBase).GetByCode(new WeighingSystemKey() { Code = id });
        }

        /// <summary>
        /// Creates a new weighing system
        /// </summary>
        /// <param name="systeme">Weighing system to create</param>
        /// <returns>Created weighing system</returns>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200, type: typeof(WeighingSystemInfo))]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<WeighingSystemInfo> Create(WeighingSystemInfo systeme)
        {
            // Opening the transaction first puts the worker's insert inside it; an exception from
            // Create skips the commit below and propagates to the caller.
            await dal.Dal.OpenTransactionAsync();
            WeighingSystemInfo result = await new WeighingSystemWorker(dal, dalBase).Create(systeme);
            await dal.Dal.CommitTransactionAsync();
            // The worker's returned object, not the posted systeme, is the response, so values it
            // fills in during creation are visible to the caller.
            return result;
        }

        /// <summary>
        /// Updates an existing weighing system
        /// </summary>
        /// <param name="code">Weighing system code</param>
        /// <param name="systeme">Weighing system infos</param>
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update(string code, WeighingSystemInfo systeme)
        {
            await dal.Dal.OpenTransactionAsync();
            // The key is built from the route segment while the body is handed over separately;
            // the worker decides how the two are combined.
            await new WeighingSystemWorker(dal, dalBase).Update(new WeighingSystemKey() { Code = code }, systeme);
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Deletes existing weighing system
        /// </summary>
        /// <param name="code">Weighing system code</param>
        [HttpDelete]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete(string code)
        {
            await dal.Dal.OpenTransactionAsync();
            // The commit follows the worker call, so a delete that throws is never committed by
            // this method.
            await new WeighingSystemWorker(dal, dalBase).Delete(new WeighingSystemKey() { Code = code });
            await dal.Dal.CommitTransactionAsync();
        }
    }
}
