/*
 * Exposes stock commands over HTTP under the CommandeStockServices route for listing, lookup,
 * search, create, full update, patch and delete. Searches go through StockCommandFinder, and the
 * query-string listing builds a FindStockCommandModel and reuses the POST find action, so both
 * take the same path. Single reads and all writes use a fresh StockCommandWorker per request.
 * Writes open a transaction on dal.Dal, set the worker's DutyLinesBehavior from the request
 * options when these are given, call the worker, then commit and return the command identifier the
 * worker gives back.
 */
namespace CalreRex.Info.Service.Impl.Stocks;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Id.Service.Base;
using Swashbuckle.AspNetCore.Annotations;
using CalreRex.Info.Service.Stocks;
using CalreRex.Info.Business.Stocks;
using Info.Model.Stocks.Command;

[ApiController]
[Route("CommandeStockServices")]
[ApiExplorerSettings(GroupName = "Stock commands")]
public class StockCommandServices(
    CalreRex.Data.Entities.IDalApports dal,
    CalreRex.Data.Base.IDalBase dalBase)
    : ControllerBase, IStockCommandServices, IService
{
    /// <summary>
    /// Injected data-access objects handed to each finder and worker; dal.Dal also carries the
    /// transaction for writes.
    /// </summary>
    private readonly CalreRex.Data.Entities.IDalApports dal = dal;
    private readonly CalreRex.Data.Base.IDalBase dalBase = dalBase;

    /// <summary>
    /// Retrieves the stock commands of a company, optionally filtered by third.
    /// </summary>
    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<StockCommandInfo>> GetAll([FromQuery(Name = "societe")] string company, [FromQuery(Name = "tiers")] string? third = null, [FromQuery(Name = "details")] bool withDetails = false)
    {
        // Turns the query parameters into the same filter model the find endpoint takes. A missing
        // parameter yields a null list rather than a list holding null: with societe=A and no
        // tiers, Companies is ["A"] and Thirds is null. The details flag maps to
        // Options.WithDetails and defaults to false.
        FindStockCommandModel model = new()
        {
            Filters = new() { Companies = company != null ? [company] : null, Thirds = third != null ? [third] : null },
            Options = new() { WithDetails = withDetails }
        };

        // Calls the action method directly, so no second HTTP request is made and the finder's
        // list comes back unchanged.
        return await this.Find(model);
    }

    [HttpGet]
    [Route("{identifier}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<StockCommandInfo> Get(
        string identifier,
        [FromQuery(Name = "details")] bool withDetails = false)
    {
        // The details flag is forwarded with the identifier; nothing is written, so no transaction
        // is opened.
        return await new StockCommandWorker(this.dal, this.dalBase).GetByCode(identifier, withDetails);
    }

    [HttpPost]
    [Route("find")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<StockCommandInfo>> Find(FindStockCommandModel model)
    {
        // Filters and Options are passed separately, and a new finder is made for each call.
        var result = await new StockCommandFinder(this.dal, this.dalBase)
            .FindCommands(model.Filters, model.Options);

        return result;
    }


    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<string> Create(StockCommandSubmitModel model)
    {
        await this.dal.Dal.OpenTransactionAsync();
        var worker = new StockCommandWorker(this.dal, this.dalBase);
        // Options is optional in the body; when it is absent, the worker keeps whatever
        // DutyLinesBehavior it starts with. The property has to be set before Create runs for it
        // to affect that call.
        if (model.Options != null)
        {
            worker.DutyLinesBehavior = model.Options.DutyBehavior;
        }

        var commandId = await worker.Create(model.Command);
        // Commit comes after Create returns; if Create throws, this line is not reached and no
        // identifier is returned.
        await this.dal.Dal.CommitTransactionAsync();
        return commandId;
    }

    [HttpPut]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<string> Update(string id, StockCommandSubmitModel model)
    {
        await this.dal.Dal.OpenTransactionAsync();
        var worker = new StockCommandWorker(this.dal, this.dalBase);
        if (model.Options != null)
        {
            worker.DutyLinesBehavior = model.Options.DutyBehavior;
        }

        // The route id overwrites any identifier in the body, so a body naming a different command
        // still updates the one in the URL; the id is also passed to Update directly.
        model.Command.Identifier = id;
        var commandId = await worker.Update(id, model.Command);
        await this.dal.Dal.CommitTransactionAsync();
        return commandId;
    }

    [HttpPatch]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<string> Patch(string id, [FromBody] StockCommandPatchModel model)
    {
        // Uses the same transaction and options handling as Update, but only the Patch part of the
        // body reaches the worker, and the id is passed alongside it rather than written into the
        // body.
        await this.dal.Dal.OpenTransactionAsync();
        var worker = new StockCommandWorker(this.dal, this.dalBase);
        if (model.Options != null)
        {
            worker.DutyLinesBehavior = model.Options.DutyBehavior;
        }

        var commandId = await worker.Patch(id, model.Patch);
        await this.dal.Dal.CommitTransactionAsync();
        return commandId;
    }

    [HttpDelete]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string id)
    {
        // Delete returns nothing; the worker call runs inside the transaction, and the commit
        // follows only if that call completes.
        await this.dal.Dal.OpenTransactionAsync();
        await new StockCommandWorker(this.dal, this.dalBase).Delete(id);
        await this.dal.Dal.CommitTransactionAsync();
    }
}
