/*
 * Exposes products over HTTP under the ProduitServices route. It offers list and fetch with an
 * optional year and center-data flag, create, update and delete, and three read actions for
 * per-year and per-center-per-year settings. List, fetch and the writes delegate to a new
 * ProductWorker built from the two injected data-access objects, and the writes are wrapped
 * between OpenTransactionAsync and CommitTransactionAsync on dal.Dal. The settings actions skip
 * the worker: they take a manager from ManagerFactory, query through dal.Dal, throw
 * DataNotFoundException when nothing comes back, and convert the entity with MapperFacade.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Model.Products;
using CalreRex.Info.Service.Products;
using Id.Common.Exceptions.Data;
using Id.Common.Logging;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using BriroDor.Base;
using Id.Service;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Products;

[ApiController]
[Route("ProduitServices")]
[ApiExplorerSettings(GroupName = "Products")]
public class ProductServices : ControllerBase, IProductServices, IService
{
    /// <summary>
    /// Passed to every worker; its Dal member is used for transactions and also as the connection
    /// handed to the settings managers.
    /// </summary>
    private IDalApports dal;

    /// <summary>
    /// Only forwarded to ProductWorker; the settings actions do not use it.
    /// </summary>
    private IDalBase dalBase;

    public ProductServices(IDalApports dal, IDalBase dalBase)
    {
        this.dal = dal;
        this.dalBase = dalBase;
    }

    /// <summary>
    /// Get all product list.
    /// </summary>
    /// <param name="annee">Target year of the request</param>
    /// <param name="donneesCentre">Add center specific data or not.</param>
    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ProductInfo>> GetAll([FromQuery] string? annee = null, [FromQuery] bool donneesCentre = false)
    {
        // Both query values pass through unchanged; with no query string, annee is null and
        // donneesCentre is false.
        return await new ProductWorker(dal, dalBase).GetAll(annee, donneesCentre);
    }

    /// <summary>
    /// Get a product information.
    /// </summary>
    /// <param name="id">Product id.</param>
    /// <param name="annee">Target year of the request</param>
    /// <param name="donneesCentre">Add center specific data or not.</param>
    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductInfo> Get(string id, [FromQuery] string? annee = null, [FromQuery] bool donneesCentre = false)
    {
        // The id comes from the route and the other two values from the query string, so GET
        // ProduitServices/X?annee=Y calls GetByCode("X", "Y", false).
        return await new ProductWorker(dal, dalBase).GetByCode(id, annee, donneesCentre);
    }

    /// <summary>
    /// Create a product.
    /// </summary>
    /// <param name="produit">Product details.</param>
    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductInfo> Create(ProductInfo produit)
    {
        // The transaction must be open before the worker writes; if Create throws, the commit is
        // skipped and the exception reaches the caller.
        await dal.Dal.OpenTransactionAsync();
        var result = await new ProductWorker(dal, dalBase).Create(produit);
        await dal.Dal.CommitTransactionAsync();
        return result;
    }

    /// <summary>
    /// Update a product.
    /// </summary>
    /// <param name="code">Product code.</param>
    /// <param name="produit">Product details.</param>
    [HttpPut]
    [Route("{code}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string code, ProductInfo produit)
    {
        await dal.Dal.OpenTransactionAsync();
        ProductWorker worker = new ProductWorker(dal, dalBase);
        // The key is built from the route code only; the body is handed to the worker as it
        // arrived.
        await worker.Update(new ProductKey { Code = code }, produit);
        await dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Remove a product.
    /// </summary>
    /// <param name="code">Product code.</param>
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
        // Same open, work, commit order as Create and Update; an exception from Delete means no
        // commit is attempted.
        await dal.Dal.OpenTransactionAsync();
        ProductWorker worker = new ProductWorker(dal, dalBase);
        await worker.Delete(new ProductKey { Code = code });
        await dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Get a product settings for a given year. 
    /// </summary>
    /// <param name="id">Product id.</param>
    /// <param name="annee">Year.</param>
    [HttpGet]
    [Route("{id}/{annee}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductYearlyInformations> GetSettings(string id, string annee)
    {
        // Unlike the actions above, this goes straight to a data manager, with no worker and no
        // transaction.
        var manager = ManagerFactory.GetManager<IProductYearlyDetailsManager>();
        // Looks up one yearly row by its composite key of product code and year; the null check
        // below treats a null result as absent.
        var data = await manager.GetByCode(dal.Dal, new ProductYearlyDetailsPk
        {
            Code = id,
            Year = annee
        }).GetObjectAsync();
        if (data == null)
        {
            // Thrown instead of returning null, so a missing product-year pair surfaces as the
            // not-found exception.
            throw new DataNotFoundException();
        }
        // The second argument is null here, as in every mapping call in this class.
        return MapperFacade.Map<pprovaa, ProductYearlyInformations>(data, null);
    }

    /// <summary>
    /// Get a product settings for each center for a given year. 
    /// </summary>
    /// <param name="id">Product id.</param>
    /// <param name="annee">Year.</param>
    [HttpGet]
    [Route("{id}/{annee}/centre/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ProductYearlyCenterInformations>> GetCenterSettings(string id, string annee)
    {
        var manager = ManagerFactory.GetManager<IProductCenterYearlyDetailsManager>();
        // A filtered query is used instead of a key lookup because one product and year can match
        // rows for many centers.
        var query = new FindOptions();
        query.AddCriterion(Criteria.Equals(PprovacFields.CODDEN_DM, id));
        query.AddCriterion(Criteria.Equals(PprovacFields.ANNEEV_XX, annee));
        // Orders the rows by the center field so callers get a predictable order rather than
        // storage order.
        query.AddToOrderBy(new SortInstruction(PprovacFields.CODCEN_CN));
        var data = await manager.GetAllAsync(dal.Dal, query);
        // An empty list counts the same as null: instead of returning an empty result, a
        // product-year with no center rows throws as not found. The second half of the test runs
        // only when data is non-null.
        if (data == null || (data != null && data.Count == 0))
        {
            throw new DataNotFoundException();
        }
        // Converts the whole list of center rows in one call.
        return MapperFacade.MapList<pprovac, ProductYearlyCenterInformations>(data, null);
    }

    /// <summary>
    /// Get a product settings for a given center for a given year. 
    /// </summary>
    /// <param name="id">Product id.</param>
    /// <param name="annee">Year.</param>
    /// <param name="centre">Center id.</param>
    [HttpGet]
    [Route("{id}/{annee}/centre/{centre}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ProductYearlyCenterInformations> GetCenterSettings(string id, string annee, string centre)
    {
        var manager = ManagerFactory.GetManager<IProductCenterYearlyDetailsManager>();
        // This key names the product Product and adds Center, whereas the yearly key above calls
        // the product Code; all three parts together identify one row.
        var query = manager.GetByCode(dal.Dal, new ProductCenterYearlyDetailsPk
        {
            Product = id,
            Year = annee,
            Center = centre
        });
        var data = await query.GetObjectAsync();
        if (data == null)
        {
            // A missing product-year-center combination is reported as not found even when other
            // centers have rows for that product and year.
            throw new DataNotFoundException();
        }
        return MapperFacade.Map<pprovac, ProductYearlyCenterInformations>(data, null);
    }
}
