/*
 * Serves product claims over HTTP by handing each request to a new ProductClaimWorker built on the
 * injected IDalCuverie. Reads call the worker directly. Create, Update and Delete first open a
 * transaction on dal.Dal, then run the worker call, then commit, and that order has to be kept.
 * The route code is wrapped in a ProductClaimKey before the worker sees it, and one dal instance
 * is shared by the controller and every worker it creates.
 */
using System.Net.Mime;
using System.Text.Json;
using System.Text.Json.Serialization;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Services.Product;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Product;

/// <summary>
/// Each action's template is joined to the ProductServices prefix. GetAll and Create answer
/// ProductServices/claim, while Get, Update and Delete answer ProductServices/claim/{code}.
/// </summary>
[ApiController]
[Route("ProductServices")]
[ApiExplorerSettings(GroupName = "Products")]
public class ProductClaimServices : ControllerBase, IProductClaimServices
{
    // Méthodes privées
    private readonly IDalCuverie dal;

    // ctor
    public ProductClaimServices(IDalCuverie dal)
    {
        // The instance is kept so that every action can pass it to its worker and can also reach
        // dal.Dal to control the transaction.
        this.dal = dal;
    }

    // Interfaces

    [HttpGet]
    [Route("claim")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ProductClaimInfo>> GetAll()
    {
        // No transaction is opened for a read, so the list comes straight from the worker's query.
        var worker = new ProductClaimWorker(dal);
        return await worker.GetAll();
    }

    [HttpGet]
    [Route("claim/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductClaimInfo?> Get(string code)
    {
        var worker = new ProductClaimWorker(dal);

        // For example, GET ProductServices/claim/ABC binds code to "ABC" and builds a key whose
        // Code is "ABC". The nullable return type lets the worker answer null for a code it cannot
        // find.
        var key = new ProductClaimKey { Code = code };
        return await worker.GetByCode(key);
    }


    [HttpPost]
    [Route("claim")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "Access is forbidden")]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductClaimInfo> Create([FromBody] ProductClaimInfo data)
    {
        var worker = new ProductClaimWorker(dal);

        // Opening the transaction before the worker runs puts the worker's writes inside it. If
        // worker.Create throws, the commit below is never reached and the exception leaves the
        // action.
        await dal.Dal.OpenTransactionAsync();
        var result = await worker.Create(data);
        await dal.Dal.CommitTransactionAsync();
        // The caller gets the object returned by the worker, not the posted data, so any values
        // the worker sets are sent back.
        return result;
    }


    /// <summary>
    /// code is bound from the route. data has no binding attribute, but on an ApiController a
    /// complex parameter like this one is read from the request body.
    /// </summary>
    [HttpPut]
    [Route("claim/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "Access is forbcidden")]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, ProductClaimInfo data)
    {
        var worker = new ProductClaimWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // The key carries the route code, so the URL decides which record is updated.
        await worker.Update(new ProductClaimKey
        {
            Code = code
        }, data);
        // The commit runs only after the worker's update has finished without throwing.
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("claim/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "Access is forbcidden")]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string code)
    {
        var worker = new ProductClaimWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // Only the key built from the route reaches the worker, and no request body is read.
        await worker.Delete(new ProductClaimKey
        {
            Code = code
        });
        await dal.Dal.CommitTransactionAsync();
    }
}
