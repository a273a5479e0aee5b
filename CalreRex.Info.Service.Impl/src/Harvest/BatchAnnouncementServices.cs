using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using Id.Common.Mediator;
using Id.Security.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using NLog;
using Swashbuckle.AspNetCore.Annotations;
using Id.Service.Base;

namespace CalreRex.Info.Service.Impl.Harvest;

[ApiController]
[Route("AnnonceLotServices")]
[ApiExplorerSettings(GroupName = "Harvest")]

public class BatchAnnouncementServices : ControllerBase, IBatchAnnouncementServices
{
    #region  members
    private IDalApports dal;
    private readonly IMediator mediator;
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    #endregion

    #region CTOR

    /// <summary>
    /// Provide service for BatchAnnouncementServices
    /// </summary>
    public BatchAnnouncementServices(IDalApports dal, IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }
    #endregion

    #region Methods



    /// <summary>
    /// Submit a batch announcement to display
    /// </summary>
    /// <param name="model">The request.</param>
    /// <response code="200">If the result available.</response>
    /// <response code="400">Provided data are invalid.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpPost]
    [Route("triggerDisplay")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task TriggerDisplay(BatchAnnouncementModel model)
    {
        // A new worker per request shares the request's data access and the mediator that pushes
        // the display to registered screens.
        var worker = new BatchAnnouncementWorker(dal, mediator);
        try
        {
            await worker.SubmitAnnouncement(model);
        }
        catch (BatchAnnouncementException ex)
        {
            // Announcement failures are logged at Info level and swallowed, so the caller still
            // gets 200 even when nothing was displayed. Any other exception still propagates.
            Logger.Info(ex, "Error when sending notification");
        }

    }

    #endregion
}
