/*
 * Returns the action history of the calling user, optionally bounded by a date range. The user
 * code from the current login and the optional days are turned into query criteria, and an
 * ActionHistoryWorker runs them.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Dock;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;

[ApiController]
[Route("HistoriqueActionQuaiServices")]
[ApiExplorerSettings(GroupName = "Harvest follow up")]
public class ActionHistoryServices : ControllerBase, IActionHistoryServices
{
    private readonly IDalApports dal;

    public ActionHistoryServices(IDalApports dal)
    {
        this.dal = dal;
    }

    [HttpGet]
    [Route("{startDate?}/{endDate?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ActionHistoryInfo>> GetUserHistory(DateOnly? startDate, DateOnly? endDate)
    {
        ActionHistoryWorker historyWorker = new ActionHistoryWorker(dal);
        // The user code is taken from the login context, not from the request.
        FindOptions options = CreateFindOptions(LoginValidation.GetCurrentUserCode(), startDate, endDate);
        return await historyWorker.GetAll(options);
    }

    /// <summary>
    /// The user criterion is always added. A start day becomes its midnight and an end day its last
    /// tick (23:59:59.9999999), so a range from day D to day D covers that whole day. A missing
    /// bound adds no criterion, leaving that side of the range open.
    /// </summary>
    private FindOptions CreateFindOptions(string user, DateOnly? startDate, DateOnly? endDate)
    {
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.Equals(PhislotFields.CODUTI_UT, user));
        if (startDate != null) {
            options.AddCriterion(Criteria.GreaterOrEquals(PhislotFields.INSTAN_XX, startDate.Value.ToDateTime(TimeOnly.MinValue)));
        }
        if (endDate != null) {
            options.AddCriterion(Criteria.LessOrEquals(PhislotFields.INSTAN_XX, endDate.Value.ToDateTime(TimeOnly.MaxValue)));
        }
        return options;
    }
}
