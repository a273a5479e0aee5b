/*
 * Serves product families over HTTP under ProductServices/Family by passing each request to a new
 * ProductFamilyWorker that shares the controller's IDalCuverie. GetAll and Get read without a
 * transaction. Create, Update and Delete wrap their single worker call between
 * OpenTransactionAsync and CommitTransactionAsync on dal.Dal. The {code} route segment becomes a
 * ProductFamilyKey, which is how the worker identifies a family.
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
/// The class prefix ProductServices is joined to each action template, so the family endpoints sit
/// beside the claim and great-family endpoints under the same root.
/// </summary>
[ApiController]
[Route("ProductServices")]
[ApiExplorerSettings(GroupName = "Products")]
public class ProductFamilyServices : ControllerBase, IProductFamilyServices
{
    // Private
    private IDalCuverie dal;


    // public
    public ProductFamilyServices(IDalCuverie dal)
    {
        // This dal is the only state the controller holds. Every worker the actions create
        // receives this same instance.
        this.dal = dal;
    }

    // Interface

    [HttpGet]
    [Route("Family")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ProductFamilyInfo>> GetAll()
    {
        // The read goes straight to the worker and no transaction is opened around it.
        var worker = new ProductFamilyWorker(dal);
        return await worker.GetAll();
    }

    [HttpGet]
    [Route("Family/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductFamilyInfo?> Get(string code)
    {
        var worker = new ProductFamilyWorker(dal);

        // A request to ProductServices/Family/F01 yields a key with Code "F01". The worker's
        // result may be null when nothing matches.
        var key = new ProductFamilyKey { Code = code };
        return await worker.GetByCode(key);
    }


    /// <summary>
    /// The trailing slash in "Family/" still resolves to ProductServices/Family, the same path that
    /// GetAll serves with GET.
    /// </summary>
    [HttpPost]
    [Route("Family/")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductFamilyInfo> Create([FromBody] ProductFamilyInfo data)
    {
        var worker = new ProductFamilyWorker(dal);

        // The transaction has to be open before the worker writes. If worker.Create throws, the
        // commit line is skipped and the exception propagates.
        await dal.Dal.OpenTransactionAsync();
        var result = await worker.Create(data);
        await dal.Dal.CommitTransactionAsync();
        // The caller receives what the worker returns, not the object that was posted.
        return result;
    }

    /// <summary>
    /// data has no attribute, so the ApiController conventions read it from the body, while code
    /// comes from the route.
    /// </summary>
    [HttpPut]
    [Route("Family/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, ProductFamilyInfo data)
    {
        var worker = new ProductFamilyWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // The key is built from the URL code, which selects the family to change.
        await worker.Update(new ProductFamilyKey
        {
            Code = code
        }, data);
        // The commit is reached only when the worker's update completes without an exception.
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("Family/{code}")]
    [SwaggerResponse(StatusCodes.Status200OK)]
    [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string code)
    {
        var worker = new ProductFamilyWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // The key from the route is all the worker receives for a delete.
        await worker.Delete(new ProductFamilyKey
        {
            Code = code
        });
        await dal.Dal.CommitTransactionAsync();
    }
}
