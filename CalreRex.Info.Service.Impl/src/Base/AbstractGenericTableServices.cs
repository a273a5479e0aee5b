/*
 * Exposes create, read, update and delete HTTP endpoints for a table type T, leaving the choice of
 * worker and the code-to-key mapping to derived controllers through GetWorker and
 * CreateBusinessKey. Read endpoints call the worker directly. Create, Update and Delete open a
 * transaction on dal.Dal, call the worker, then commit, so each write request runs inside one
 * transaction.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Base;

/// <summary>
/// T must derive from AbstractTabficInfo, so every worker and endpoint here works on that model
/// family.
/// </summary>
public abstract class AbstractGenericTableServices<T>
    : ControllerBase, IGenericTableServices<T>
    where T : AbstractTabficInfo
{
    /// <summary>
    /// Its Dal member opens and commits the transactions that wrap each write endpoint.
    /// </summary>
    protected IDalApports dal;

    protected IDalBase dalBase;

    /// <summary>
    /// Each endpoint calls this again rather than caching a worker, so an implementation may return
    /// a new worker per call.
    /// </summary>
    protected abstract AbstractGenericTableWorker<T> GetWorker();

    /// <summary>
    /// Turns the route's code segment into the key used by Get, Update and Delete.
    /// </summary>
    protected abstract BusinessKey<ptabfic> CreateBusinessKey(string code);

    protected AbstractGenericTableServices(IDalApports dal, IDalBase dalBase)
    {
        this.dal = dal;
        this.dalBase = dalBase;
    }

    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<T>> GetAll ()
    {
        // Passes null as the worker's only argument, since this endpoint takes no parameters to
        // forward.
        return await GetWorker().GetAll(null);
    }

    [HttpGet]
    [Route("{code}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<T> Get(string code)
    {
        return await GetWorker().GetByCode(CreateBusinessKey(code));
    }

    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<T> Create(T objet)
    {
        // The transaction is opened before the worker runs so its writes fall inside it; default
        // passes the default cancellation token.
        await this.dal.Dal.OpenTransactionAsync(default);

        T result = await GetWorker().Create(objet);

        // The created entity is returned only after the commit call completes.
        await this.dal.Dal.CommitTransactionAsync(default);

        return result;
    }

    [HttpPut]
    [Route("{code}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, T objet)
    {
        await this.dal.Dal.OpenTransactionAsync(default);

        await GetWorker().Update(CreateBusinessKey(code), objet);

        await this.dal.Dal.CommitTransactionAsync(default);
    }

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
        await this.dal.Dal.OpenTransactionAsync(default);

        await GetWorker().Delete(CreateBusinessKey(code));

        await this.dal.Dal.CommitTransactionAsync(default);
    }
}
