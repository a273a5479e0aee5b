/*
 * Exposes stock batches over HTTP under the LotStockServices route as list, read, create, update
 * and delete actions. Every action builds a fresh StockBatchWorker from the two injected
 * data-access objects and hands the real work to it, so the controller keeps no state between
 * requests. Reads run without a transaction, while each write opens a transaction on dal.Dal first
 * and commits only after the worker call returns.
 */
namespace CalreRex.Info.Service.Impl.Stocks;
using CalreRex.Info.Business.Stocks;
using CalreRex.Info.Service.Stocks;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

[ApiController]
[Route("LotStockServices")]
[ApiExplorerSettings(GroupName = "Stocks")]
public class StockBatchServices(
    Data.Entities.IDalApports dal,
    Data.Base.IDalBase dalBase)
    : ControllerBase, IStockBatchServices, IService
{

    /// <summary>
    /// Injected data-access object that is passed to each worker; its Dal member also carries the
    /// transaction that the write actions open and commit.
    /// </summary>
    private readonly Data.Entities.IDalApports dal = dal;

    /// <summary>
    /// Passed unchanged into each worker; the controller itself never calls it.
    /// </summary>
    private readonly Data.Base.IDalBase dalBase = dalBase;


    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<Info.Model.Stocks.StockBatchInfo>> GetAll()
    {
        // Returns the worker's list as is, with no transaction opened because nothing is written.
        return await new StockBatchWorker(this.dal, this.dalBase).GetAll(null);
    }

    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<Info.Model.Stocks.StockBatchInfo> Get(string id)
    {
        // The route segment becomes the Code of a BatchKey, which is the form the worker takes for
        // single-batch lookups.
        return await new StockBatchWorker(this.dal, this.dalBase).GetByCode(new BatchKey { Code = id });
    }

    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<Info.Model.Stocks.StockBatchInfo> Create(Info.Model.Stocks.StockBatchInfo batch)
    {
        // The transaction must be open before the worker runs so that its writes belong to it; if
        // Create throws, the commit below is never reached and the exception goes to the caller.
        await this.dal.Dal.OpenTransactionAsync();
        var result = await new StockBatchWorker(this.dal, this.dalBase).Create(batch);
        // Commit happens before returning, so the caller receives the created batch only once the
        // data has been committed.
        await this.dal.Dal.CommitTransactionAsync();
        return result;
    }

    [HttpPut]
    [Route("{code}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, Info.Model.Stocks.StockBatchInfo batch)
    {
        await this.dal.Dal.OpenTransactionAsync();
        var worker = new StockBatchWorker(this.dal, this.dalBase);
        // The code in the URL selects the batch to change and the body supplies the new values;
        // the two reach the worker separately, and the body is not altered here.
        await worker.Update(new BatchKey { Code = code }, batch);
        await this.dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("{code}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Data cannot be deleted", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string code)
    {
        // Uses the same open, work, commit order as Create and Update, so a failing delete leaves
        // the commit call unreached.
        await this.dal.Dal.OpenTransactionAsync();
        await new StockBatchWorker(this.dal, this.dalBase).Delete(new BatchKey { Code = code });
        await this.dal.Dal.CommitTransactionAsync();
    }
}
