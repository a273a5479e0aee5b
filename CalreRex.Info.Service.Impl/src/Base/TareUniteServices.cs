/*
 * Exposes tare units (containers) over HTTP under the UniteTareServices route. Every request is
 * handed to a TareUnitWorker built fresh from the two injected data-access objects. Reads turn the
 * query string or route segment into FindOptions or a TareUnitKey and return the worker's result
 * as is. Each write opens a transaction on dal.Dal, runs exactly one worker call and then commits,
 * so the commit is reached only when that worker call finishes without throwing.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
	/// Services sur les unité de tare (récipient)
	/// </summary>
	[ApiController]
    [Route("UniteTareServices")]
    [ApiExplorerSettings(GroupName = EndPoints.Base)]
	public class TareUniteServices : ControllerBase, ITareUniteServices
    {
        #region constructors

        /// <summary>
        /// Both data-access objects come from the constructor. Every action passes both to a new
        /// worker, and the write actions also use dal.Dal to open and commit their transaction.
        /// </summary>
        private IDalApports dal;
        private IDalBase dalBase;

        public TareUniteServices(IDalApports dal, IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        #endregion

        #region read
        /// <see cref="ITareUniteServices.GetAll(string)" />
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
        [SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
        public async Task<IList<TareUnitInfo>> GetAll([FromQuery]string? type = null)
        {
            // A new worker is built per request, so no worker state carries over from one call to
            // the next.
            TareUnitWorker worker = new TareUnitWorker(dal, dalBase);
            
            FindOptions options = new FindOptions();
            // A null or empty type adds no criterion, so every tare unit is returned. Otherwise
            // one equality criterion on TYPUNI_UC is added; for example, type=X returns only rows
            // whose TYPUNI_UC equals X.
            if(!string.IsNullOrEmpty(type))
            {
                options.AddCriterion(Criteria.Equals("TYPUNI_UC", type));
            }

            return await worker.GetAll(options);
        }

        /// <see cref="ITareUniteServices.Get(string)" />
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(Responses.NotFound, Messages.NotFound)]
        [SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
        [SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
        public async Task<TareUnitInfo?> Get(string id)
        {
            TareUnitWorker worker = new TareUnitWorker(dal, dalBase);
            // The route segment becomes the key's Code unchanged. The nullable result is whatever
            // GetByCode yields for that key.
            TareUnitKey key = new TareUnitKey() { Code = id };
            return await worker.GetByCode(key);
        }

        #endregion

        #region write

        /// <see cref="ITareUniteServices.Create(TareUnitInfo)" />
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(Responses.BadRequest, Messages.BadRequest, typeof(BusinessError))]
        [SwaggerResponse(Responses.Forbidden, Messages.Forbidden)]
        [SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
        [SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
        public async Task<TareUnitInfo> Create(TareUnitInfo unite)
        {
            // The transaction is opened before the worker runs so the whole Create happens inside
            // it. If Create throws, the commit below is never reached.
            await dal.Dal.OpenTransactionAsync();
            TareUnitInfo result = await new TareUnitWorker(dal, dalBase).Create(unite);
            // The commit is awaited before the result is returned, so the caller only gets the
            // created unit after the commit call has completed.
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <see cref="ITareUniteServices.Update(string, TareUnitInfo)" />
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(Responses.BadRequest, Messages.BadRequest, typeof(BusinessError))]
        [SwaggerResponse(Responses.Forbidden, Messages.Forbidden)]
        [SwaggerResponse(Responses.NotFound, Messages.NotFound)]
        [SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
        [SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
        public async Task Update(string code, TareUnitInfo unite)
        {
            await dal.Dal.OpenTransactionAsync();
            TareUnitWorker worker = new TareUnitWorker(dal, dalBase);
            // The unit to change is named by the code in the URL through this key; the request
            // body is passed to the worker alongside it.
            TareUnitKey key = new TareUnitKey() { Code = code };
            await worker.Update(key, unite);
            // Reached only when Update completed without throwing.
            await dal.Dal.CommitTransactionAsync();
        }

        /// <see cref="ITareUniteServices.Delete(string)" />
        [HttpDelete]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(Responses.BadRequest, Messages.BadRequest, typeof(BusinessError))]
        [SwaggerResponse(Responses.Forbidden, Messages.Forbidden)]
        [SwaggerResponse(Responses.NotFound, Messages.NotFound)]
        [SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
        [SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
        public async Task Delete(string code)
        {
            await dal.Dal.OpenTransactionAsync();
            TareUnitWorker worker = new TareUnitWorker(dal, dalBase);
            // As with Update, the URL code alone identifies the unit to remove.
            TareUnitKey key = new TareUnitKey() { Code = code };
            await worker.Delete(key);
            // Reached only when Delete completed without throwing.
            await dal.Dal.CommitTransactionAsync();
        }

        #endregion
    }
}
