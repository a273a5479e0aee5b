/*
 * Serves harvest follow-up custom data read-only by filling in the hooks of
 * AbstractCustomDataServices. The HTTP actions forward to the base DoGet and DoGetAll, and the
 * overrides supply the business key and the reading helper for a given index.
 */
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Service.Impl.Base;
using CalreRex.Info.Service.HarvestFollowUp;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;

[ApiController]
[Route("ParticulariteCueilletteServices")]
[ApiExplorerSettings(GroupName = "Harvest follow up")]
public class HarvestFollowUpCustomDataServices : AbstractCustomDataServices<HarvestFollowUpCustomDataInfo>, IHarvestFollowUpCustomDataServices
{
    public HarvestFollowUpCustomDataServices(IDalApports dal) : base(dal)
    {
    }

    [HttpGet]
    [Route("{idx}/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<HarvestFollowUpCustomDataInfo> Get(string idx, string id)
    {
        return await DoGet(idx, id);
    }

    [HttpGet]
    [Route("{idx}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<IList<HarvestFollowUpCustomDataInfo>> GetAll(string idx, bool withInactive = true)
    {
        // withInactive has no binding attribute, so as a simple type on an API controller it is
        // read from the query string. It defaults to true, which means inactive entries are
        // requested unless the caller opts out.
        return await DoGetAll(idx, withInactive);
    }

    protected override BusinessKey<ptabfic> CreateBusinessKey(int index, string idt)
    {
        // The index goes to the key constructor, and the id string becomes its Code.
        return new HarvestFollowUpCustomDataKey(index) {Code = idt};
    }

    protected override ReadingServiceHelper<HarvestFollowUpCustomDataInfo, ptabfic, uint> GetServiceHelper(int idx)
    {
        // ManagerCreator is a delegate, so the IPaletteCustomDataManager for idx is fetched from
        // ManagerFactory only when the helper invokes it, not when the helper is built.
        return new()
        {
            ManagerCreator = () => ManagerFactory.GetManager<IPaletteCustomDataManager>(idx)
        };
    }
}
