/*
 * Serves oenological stock inventory headers over HTTP. Callers can fetch one by inventory number,
 * list all, search with a filter, or create, replace, delete or JSON-patch a header. Every action
 * builds a fresh OenologicalProductInventoryHeaderInfoWorker over the injected data layer and sets
 * its WithDetails or ActiveProducts switches from the request before calling it. The route id
 * always becomes an OenologicalProductInventoryHeaderKey holding only the inventory number.
 * Searches turn the posted filter into FindOptions through CreateFindOptions, with one equality
 * criterion per supplied field. Writes run between OpenTransactionAsync and
 * CommitTransactionAsync, so an exception from the worker leaves the commit unreached.
 */
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Common.Exceptions.Data;
using Id.Common.Exceptions.Querying;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Cuverie.Services.OenologicalProduct;
using Id.Common.Query.SortType;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using JsonPatch = SystemTextJsonPatch;
using Id.Service.Base;
using Id.Cuverie.Info.Business.Oenology.Stock;

namespace Id.Cuverie.Services.Impl.OenologicalProduct;

[ApiController]
[Route("OenologicalInventoryServices")]
[ApiExplorerSettings(GroupName = "OenologicalInventory")]
public class OenologicalInventoryServices : ControllerBase, IOenologicalInventoryServices
{
    /// <summary>
    /// Injected data layer; each worker receives it, and the write actions use its Dal member for
    /// transactions.
    /// </summary>
    private IDalCuverie dal;

    public OenologicalInventoryServices(IDalCuverie dal)
    {
        this.dal = dal;
    }

    [HttpGet]
    [Route("oenologicalInventory/{id}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<OenologicalProductInventoryHeaderInfo> Get(string id, [FromQuery] bool withDetails = false)
    {
        // WithDetails is set through the initializer, so the worker knows before the read whether
        // to load the inventory's details.
        var worker = new OenologicalProductInventoryHeaderInfoWorker(dal) { WithDetails = withDetails };

        var key = new OenologicalProductInventoryHeaderKey
        {
            InventoryNumber = id
        };

        // The key is passed as a BusinessKey over the invstkpe entity model, which is also the
        // table whose columns CreateFindOptions filters on.
        return await worker.GetByCode((BusinessKey<Data.Entities.Model.invstkpe>)key);
    }

    [HttpGet]
    [Route("oenologicalInventory/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<OenologicalProductInventoryHeaderInfo>> GetAll([FromQuery] bool withDetails = false)
    {
        var worker = new OenologicalProductInventoryHeaderInfoWorker(dal) { WithDetails = withDetails };

        // No FindOptions are passed, so no criterion narrows the list; only WithDetails changes
        // what each header carries.
        return await worker.GetAll();
    }

    [HttpPost]
    [Route("oenologicalInventory/find/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<OenologicalProductInventoryHeaderInfo>> Find(OenologicalProductInventoryHeaderFilterModel filter)
    {
        var worker = new OenologicalProductInventoryHeaderInfoWorker(dal);
        // ActiveProducts is assigned only when the caller sent it; a missing value leaves the
        // worker's own default in place.
        if (filter.Filter.ActiveProducts != null)
        {
            worker.ActiveProducts = filter.Filter.ActiveProducts.Value;
        }

        // Options is optional in the posted model; when it is null, WithDetails keeps the worker's
        // default instead of being overwritten.
        if (filter.Options != null)
        {
            worker.WithDetails = filter.Options.WithDetails;
        }

        var findOptions = CreateFindOptions(filter.Filter);

        return await worker.GetAll(findOptions);
    }

    /// <summary>
    /// Builds one equality criterion per non-null filter field, on the matching invstkpe column;
    /// fields left null add nothing. For example, a filter with Type and Creator set and Status and
    /// Operator null yields two criteria, one on TYPINV_PE and one on CODUTC_PE.
    /// </summary>
    private FindOptions CreateFindOptions(OenologicalProductInventoryHeaderFilter filter)
    {
        var findOptions = new FindOptions();

        if (filter.Type != null)
        {
            // Type and Status are the codes stored as text in the inventory table.
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.InvstkpeFields.TYPINV_PE, filter.Type));
        }
        if (filter.Status != null)
        {
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.InvstkpeFields.STAINV_PE, filter.Status));
        }
        // Creator and Operator are matched on two separate columns, CODUTC_PE and CODUTR_PE.
        if (filter.Creator != null)
        {
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.InvstkpeFields.CODUTC_PE, filter.Creator));
        }
        if (filter.Operator != null)
        {
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.InvstkpeFields.CODUTR_PE, filter.Operator));
        }

        return findOptions;
    }

    [HttpPost]
    [Route("oenologicalInventory/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<OenologicalProductInventoryHeaderInfo> Create(OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeader)
    {
        var worker = new OenologicalProductInventoryHeaderInfoWorker(dal);

        // Create runs inside this transaction and is committed only if it returns normally.
        await dal.Dal.OpenTransactionAsync();
        var result = await worker.Create(oenologicalProductInventoryHeader);
        await dal.Dal.CommitTransactionAsync();

        return result;
    }

    [HttpPut]
    [Route("oenologicalInventory/{id}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<OenologicalProductInventoryHeaderInfo> Update(string id, OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeader)
    {
        var worker = new OenologicalProductInventoryHeaderInfoWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // The route id overwrites any InventoryNumber in the body, so the updated record and the
        // key built below always name the same inventory.
        oenologicalProductInventoryHeader.InventoryNumber = id;

        var key = new OenologicalProductInventoryHeaderKey
        {
            InventoryNumber = id
        };

        // Returns the header as the worker hands it back after the update.
        var result = await worker.Update(key, oenologicalProductInventoryHeader);
        await dal.Dal.CommitTransactionAsync();

        return result;
    }

    [HttpDelete]
    [Route("oenologicalInventory/{id}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string id)
    {
        var worker = new OenologicalProductInventoryHeaderInfoWorker(this.dal);

        await dal.Dal.OpenTransactionAsync();

        // Only the inventory number is needed to identify the header to delete.
        var key = new OenologicalProductInventoryHeaderKey
        {
            InventoryNumber = id
        };
        await worker.Delete(key);

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpPatch]
    [Route("oenologicalInventory/{id}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<OenologicalProductInventoryHeaderInfo> Patch(string id, JsonPatch.JsonPatchDocument<OenologicalProductInventoryHeaderInfo> oenologicalProductInventoryHeader)
    {
        var worker = new OenologicalProductInventoryHeaderInfoWorker(dal);

        await dal.Dal.OpenTransactionAsync();

        var key = new OenologicalProductInventoryHeaderKey
        {
            InventoryNumber = id
        };
        // The patch document is handed to the worker as received, together with the key built from
        // the route; the worker's result is returned after the commit.
        var result = await worker.Patch(key, oenologicalProductInventoryHeader);
        await dal.Dal.CommitTransactionAsync();

        return result;
    }
}
