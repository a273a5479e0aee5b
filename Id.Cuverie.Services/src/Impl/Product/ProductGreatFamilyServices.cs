/*
 * Serves product great families over HTTP under ProductServices/GreatFamily, creating a
 * ProductGreatFamilyWorker for each call on top of the injected IDalCuverie. Queries for the full
 * list and for one code run without a transaction. Each write opens a transaction on dal.Dal, runs
 * the worker, then commits. The URL code is turned into a ProductGreatFamilyKey before the worker
 * is called, so a record is always chosen by its code.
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
/// Actions inherit the ProductServices prefix, so GreatFamily routes become
/// ProductServices/GreatFamily and ProductServices/GreatFamily/{code}.
/// </summary>
[ApiController]
[Route("ProductServices")]
[ApiExplorerSettings(GroupName = "Products")]
public class ProductGreatFamilyServices : ControllerBase, IProductGreatFamilyServices
{
    // Private
    private IDalCuverie dal;


    // public
    public ProductGreatFamilyServices(IDalCuverie dal)
    {
        // The stored dal is shared by every worker this controller creates and also drives the
        // transaction calls on dal.Dal.
        this.dal = dal;
    }

    // Interface

    [HttpGet]
    [Route("GreatFamily")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ProductGreatFamilyInfo>> GetAll()
    {
        // This is a plain read through the worker, with no transaction opened.
        var worker = new ProductGreatFamilyWorker(dal);
        return await worker.GetAll();
    }

    [HttpGet]
    [Route("GreatFamily/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductGreatFamilyInfo?> Get(string code)
    {
        var worker = new ProductGreatFamilyWorker(dal);

        // For example, GET ProductServices/GreatFamily/G1 gives a key with Code "G1". The nullable
        // result lets the worker report a missing code as null.
        var key = new ProductGreatFamilyKey { Code = code };
        return await worker.GetByCode(key);
    }


    /// <summary>
    /// "GreatFamily/" resolves to ProductServices/GreatFamily, the same path that GetAll uses with
    /// GET.
    /// </summary>
    [HttpPost]
    [Route("GreatFamily/")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductGreatFamilyInfo> Create([FromBody] ProductGreatFamilyInfo data)
    {
        var worker = new ProductGreatFamilyWorker(dal);

        // Writes run inside the transaction opened here. An exception from worker.Create stops the
        // action before the commit and passes the exception on.
        await dal.Dal.OpenTransactionAsync();
        var result = await worker.Create(data);
        await dal.Dal.CommitTransactionAsync();
        return result;
    }

    /// <summary>
    /// code comes from the route. data, a complex type with no attribute, is read from the body
    /// under ApiController conventions.
    /// </summary>
    [HttpPut]
    [Route("GreatFamily/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, ProductGreatFamilyInfo data)
    {
        var worker = new ProductGreatFamilyWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // Which great family is changed is decided by the key built from the URL code.
        await worker.Update(new ProductGreatFamilyKey
        {
            Code = code
        }, data);
        // The commit happens only after the worker's update has returned normally.
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("GreatFamily/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string code)
    {
        var worker = new ProductGreatFamilyWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // The worker gets only the route key for the delete, and no body is read.
        await worker.Delete(new ProductGreatFamilyKey
        {
            Code = code
        });
        // The commit runs only when the worker's delete has not thrown.
        await dal.Dal.CommitTransactionAsync();
    }
}
