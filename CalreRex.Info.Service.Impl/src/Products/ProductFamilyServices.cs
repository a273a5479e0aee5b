/*
 * Exposes product families over HTTP under the FamilleProduitServices route, with list,
 * fetch-by-code, create, update and delete actions. Each action builds a fresh ProductFamilyWorker
 * from the two injected data-access objects and hands it the request, and the worker does the
 * reading and writing. The create, update and delete actions wrap the worker call between
 * OpenTransactionAsync and CommitTransactionAsync on dal.Dal, while the two reads open no
 * transaction. Codes taken from the route are wrapped in a ProductFamilyKey before they reach the
 * worker.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Model.Products;
using CalreRex.Info.Service.Products;
using Id.Common.Exceptions.Data;
using Id.Common.Logging;
using BriroDor.Base;
using Id.Service;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Products;

[ApiController]
[Route("FamilleProduitServices")]
[ApiExplorerSettings(GroupName = "Products")]
public class ProductFamilyServices : IProductFamilyServices, IService
{
    /// <summary>
    /// Data-access object whose Dal member carries the transaction calls; the same instance goes to
    /// every worker, so the worker's writes and the commit here act through one object.
    /// </summary>
    private IDalApports dal;

    /// <summary>
    /// Not used directly in this class; it is only forwarded to each worker.
    /// </summary>
    private IDalBase dalBase;

    public ProductFamilyServices(IDalApports dal, IDalBase dalBase)
    {
        this.dal = dal;
        this.dalBase = dalBase;
    }

    /// <summary>
    /// Get all product family list.
    /// </summary>
    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ProductFamilyInfo>> GetAll()
    {
        // Reads open no transaction, and null is passed through as the worker's only GetAll
        // argument.
        return await new ProductFamilyWorker(dal, dalBase).GetAll(null);
    }

    /// <summary>
    /// Get a product family full details.
    /// </summary>
    /// <param name="id">Family id.</param>
    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductFamilyInfo> Get(string id)
    {
        ProductFamilyWorker worker = new ProductFamilyWorker(dal, dalBase);
        // The raw route segment becomes the key's Code, with no check or trimming here.
        return await worker.GetByCode(new ProductFamilyKey { Code = id });
    }

    /// <summary>
    /// Create a product family.
    /// </summary>
    /// <param name="famille">ProductFamily details.</param>
    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductFamilyInfo> Create(ProductFamilyInfo famille)
    {
        // The transaction is opened before the worker runs so that its writes fall inside it; if
        // Create throws, the exception propagates out of the await and the commit below is never
        // reached.
        await dal.Dal.OpenTransactionAsync();
        // The created record is held until the commit finishes, so a failing commit gives the
        // caller the exception rather than the result.
        var result = await new ProductFamilyWorker(dal, dalBase).Create(famille);
        await dal.Dal.CommitTransactionAsync();
        return result;
    }

    /// <summary>
    /// Update a product family.
    /// </summary>
    /// <param name="code">Family id.</param>
    /// <param name="famille">ProductFamily details.</param>
    [HttpPut]
    [Route("{code}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, ProductFamilyInfo famille)
    {
        await dal.Dal.OpenTransactionAsync();
        ProductFamilyWorker worker = new ProductFamilyWorker(dal, dalBase);
        // The key is built from the route code alone; how any code inside the body is treated is
        // up to the worker.
        await worker.Update(new ProductFamilyKey { Code = code }, famille);
        await dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Remove a product family.
    /// </summary>
    /// <param name="code">Family id.</param>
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
        // Same open, work, commit order as Create; an exception from Delete skips the commit.
        await dal.Dal.OpenTransactionAsync();
        ProductFamilyWorker worker = new ProductFamilyWorker(dal, dalBase);
        await worker.Delete(new ProductFamilyKey { Code = code });
        await dal.Dal.CommitTransactionAsync();
    }
}
