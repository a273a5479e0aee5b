/*
 * Exposes input/output movements over HTTP under MovementServices/inputoutput. Callers can read
 * one movement by its movement number, search with a filter model, or create, update or delete a
 * movement. Each action builds a new IoMovementWorker (or an IoMovementFinder for searches) over
 * the injected data layer and hands the request to it, so the controller holds no movement logic
 * of its own. The three write actions follow one pattern on the shared data layer: open a
 * transaction, run the worker, then commit. The two reads open no transaction.
 */
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Common.Exceptions.Data;
using Id.Common.Exceptions.Functional;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Services.Movement;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Info.Business.Movement.InputOutput;
using Id.Service.Base;
using Id.Common.Mediator;

namespace Id.Cuverie.Services.Impl.Movement;

[ApiController]
[Route("MovementServices/inputoutput")]
[ApiExplorerSettings(GroupName = "Movements")]
public class IoMovementServices : ControllerBase, IIoMovementServices
{
    /// <summary>
    /// Injected data layer shared by every action of this controller instance; its Dal member
    /// carries the transaction calls used by the write actions.
    /// </summary>
    private IDalCuverie dal;

    /// <summary>
    /// Passed on to each IoMovementWorker; the finder used by FindMovements does not receive it.
    /// </summary>
    private IMediator mediator;

    public IoMovementServices(IDalCuverie dal, IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }

    [HttpGet]
    [Route("{numMvt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IoMovementInfo> Get(string numMvt, [FromQuery] bool details = false)
    {
        // A new worker per request; details is forwarded so the caller decides whether the
        // movement comes back with its detail data.
        var worker = new IoMovementWorker(dal, mediator);

        return await worker.GetByCode(numMvt, details);
    }

    [HttpPost]
    [Route("find/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<IoMovementInfo>> FindMovements(IoMovementFindModel model)
    {
        IoMovementFinder handler = new IoMovementFinder(dal);

        // Filter and Options are read straight off the posted model and passed on unchanged.
        return await handler.FindMovements(model.Filter, model.Options);
    }

    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IoMovementInfo> Create(IoMovementInfo movement)
    {
        // The transaction is opened before the worker runs, so everything written for the new
        // movement commits together.
        await dal.Dal.OpenTransactionAsync();

        var worker = new IoMovementWorker(dal, mediator);

        var movementResult = await worker.Create(movement);

        // Reached only if Create returns normally; an exception from the worker skips the commit.
        await dal.Dal.CommitTransactionAsync();

        return movementResult;
    }

    [HttpPut]
    [Route("{numMvt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string numMvt, IoMovementInfo movement)
    {
        await dal.Dal.OpenTransactionAsync();

        var worker = new IoMovementWorker(dal, mediator);

        // The route's numMvt is passed alongside the body, and the worker pairs the two.
        await worker.Update(numMvt, movement);

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("{numMvt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string numMvt)
    {
        await dal.Dal.OpenTransactionAsync();

        var worker = new IoMovementWorker(dal, mediator);

        await worker.Delete(numMvt);

        await dal.Dal.CommitTransactionAsync();
    }
}
