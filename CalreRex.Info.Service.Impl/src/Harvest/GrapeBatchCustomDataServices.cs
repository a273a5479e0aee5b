using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Model.Harvest;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Service.Base;
using CalreRex.Info.Service.Harvest;
using CalreRex.Info.Service.Impl.Base;
using BriroDor.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Service.Base;

namespace CalreRex.Info.Service.Impl.Harvest;

[ApiController]
[Route("ParticulariteLotServices")]
[ApiExplorerSettings(GroupName = "Harvest")]
public class GrapeBatchCustomDataServices : AbstractCustomDataServices<GrapeBatchCustomDataInfo>, IGrapeBatchCustomDataServices
{
    public GrapeBatchCustomDataServices(IDalApports dal)
        : base(dal)
    {
    }

    /// <summary>
    /// Get a GrapeBatchCustomDataInfo by its code
    /// </summary>
    /// <param name="idx">The index of the data</param>
    /// <param name="id">The code of the data</param>
    /// <returns>The GrapeBatchCustomDataInfo</returns>
    /// <response code="200">If the result available.</response>
    /// <response code="404">Entity does not exist with given code.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpGet]
    [Route("{idx}/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<GrapeBatchCustomDataInfo> Get(string idx, string id)
    {
        // The base class parses idx and performs the lookup through the helper and key built
        // below.
        return await DoGet(idx, id);
    }

    /// <summary>
    /// Get the collection of all existing GrapeBatchCustomDataInfo for a specified index
    /// </summary>
    /// <param name="idx">The index of the data.</param>
    /// <param name="withInactive">True to retrieve also inactive.</param>
    /// <returns>The list of GrapeBatchCustomDataInfo</returns>
    /// <response code="200">If the result available.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpGet]
    [Route("{idx}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<IList<GrapeBatchCustomDataInfo>> GetAll(string idx, bool withInactive = true)
    {
        // withInactive defaults to true here, so inactive entries are included unless the caller
        // asks otherwise.
        return await DoGetAll(idx, withInactive);
    }

    protected override BusinessKey<ptabfic> CreateBusinessKey(int index, string idt)
    {
        // Keys are built per index, so the same code under two indexes names two different
        // records.
        return new GrapeBatchCustomDataKey(index) { Code = idt };
    }

    protected override ReadingServiceHelper<GrapeBatchCustomDataInfo, ptabfic, uint> GetServiceHelper(int idx)
    {
        return new ReadingServiceHelper<GrapeBatchCustomDataInfo, ptabfic, uint>
        {
            ManagerCreator = () => {
                // The manager is created with the index, so each index reads its own set of custom
                // batch attributes. The lambda captures idx, so every helper instance keeps the
                // index it was built for.
                return ManagerFactory.GetManager<IGrapeBatchCustomDataManager>(idx);
            }
        };
    }
}
