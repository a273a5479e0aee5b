using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Messaging;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Messaging;
using CalreRex.Info.Model.Messaging;
using CalreRex.Info.Service.Messaging;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Messaging;

/// <summary>
/// Exposes message reads under the MessageServices route, grouped as "Messages" in the API
/// explorer.
/// </summary>
[ApiController]
[Route("MessageServices")]
[ApiExplorerSettings(GroupName = "Messages")]

public class MessageServices : ControllerBase, IMessageServices
{
    #region Members

    private IDalApports dal;

    #endregion

    #region CTOR

    /// <summary>
    /// Provide service for MessageServices
    /// </summary>
    public MessageServices(IDalApports dal)
    {
        this.dal = dal;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Get the collection of all existing MessageInfo 
    /// </summary>
    /// <param name="withExpired">True to get also expired messages</param>
    /// <returns>The list of MessageInfo</returns>
    /// <response code="200">If the result available.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
	[HttpGet]
	[Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<MessageInfo>> GetAll([FromQuery] bool withExpired = false)
    {
        var manager = ManagerFactory.GetManager<IMessageManager>();
        // Passing DateTime.Now limits the result to messages not yet expired at request time;
        // passing null lifts the expiry filter so expired messages are returned too.
        return (await manager.GetMessages(dal.Dal, (withExpired == false) ? DateTime.Now : null)).MapList<pmobmsg, MessageInfo>();
    }

    /// <summary>
    /// Get a MessageInfo by its code
    /// </summary>
    /// <param name="id">The identifier of the MessageInfo.</param>
    /// <returns>The MessageInfo</returns>
    /// <response code="200">If the result available.</response>
    /// <response code="404">Entity does not exist with given code.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpGet]
	[Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<MessageInfo> Get(string id) 
    {
        var serviceHelper = new ReadingServiceHelper<MessageInfo, pmobmsg, uint>();
        var result = await serviceHelper.GetByCode(dal.Dal, new MessageKey { Identifier = id });
        if (result == null)
        {
            // A missing message becomes DataNotFoundException, which the documented responses map
            // to 404, instead of a null body.
            throw new DataNotFoundException();
        }
        return result;
    }

    /// <summary>
    /// Get the acknowledgment receipts of a message
    /// </summary>
    /// <param name="id">The identifier of the MessageInfo.</param>
    /// <returns>The list of AcknowledgmentReceiptMessageInfo</returns>
    /// <response code="200">If the result available.</response>
    /// <response code="404">Entity does not exist with given code.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpGet]
    [Route("{id}/status/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<AcknowledgmentReceiptMessageInfo>> GetMessageStatus(string id)
    {
        var manager = ManagerFactory.GetManager<IMessageManager>();
        // The message must exist before its receipts are read, so an unknown id gives
        // DataNotFoundException rather than an empty list. The result is cast without being
        // awaited, so it is compared as returned by the manager.
        if ((pmobmsg)manager.GetByCode(dal.Dal, new MessagePk { Identifier = id }) == null)
        {
            throw new DataNotFoundException();
        }
        var options = new FindOptions();
        // Receipts are matched by the message identifier column, so every tracking row for this
        // message is returned whatever its status.
        options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("IDTMSG_MM", id));
        var messageTracking = ManagerFactory.GetManager<IMessageTrackingManager>();
        return (await messageTracking.GetAllAsync(dal.Dal, options)).MapList<psuimsg, AcknowledgmentReceiptMessageInfo>();
    }



    /// <summary>
    /// Get the collection of  messages for the current user
    /// </summary>
    /// <param name="withExpired">True to get also expired messages</param>
    /// <returns>The list of MessageInfo</returns>
    /// <response code="200">If the result available.</response>
    /// <response code="404">If model does not exist in database.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpGet]
    [Route("user/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<MessageInfo>> GetUserMessages([FromQuery] bool withExpired = false)
    {
        var manager = ManagerFactory.GetManager<IMessageManager>();
        // Messages are scoped to the logged-in user's code, so the same request returns different
        // lists per caller; the expiry rule matches GetAll.
        var result = await manager.GetMessagesForUser(dal.Dal, Id.Security.Base.LoginValidation.GetCurrentUserCode(),
            (withExpired == false) ? DateTime.Now : null);
        return result.MapList<pmobmsg, MessageInfo>();
    }




    #endregion
}
