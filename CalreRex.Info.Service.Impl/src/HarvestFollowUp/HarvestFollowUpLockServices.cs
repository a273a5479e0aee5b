using System;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;
/// <summary>
/// API REST du service e-app Apports VerrouCueillette
/// </summary>
[ApiController]
[Route("VerrouCueilletteServices")]
[ApiExplorerSettings(GroupName="Harvest follow up")]
public class HarvestFollowUpLockServices : ControllerBase, IHarvestFollowUpLockServices
{
    /// <summary>
    /// DAL interface.
    /// </summary>
    private IDalApports dal;

    /// <summary>
    /// Classe HarvestFollowUpLockServices
    /// </summary>
    /// <param name="dal">Interface DAL</param>
    public HarvestFollowUpLockServices(IDalApports dal)
    {
        this.dal = dal;
    }

    ///<summary>Writes <see cref="HarvestFollowUpLockInfo" /> to data model</summary>
    ///<param name="lockInfo">HarvestFollowUpLockInfo, Lock information provided to store.</param>
    ///<returns></returns>
    ///<response code="200">All lock statuses are stored</response>
    ///<response code="400">Provided data are invalid</response>
    ///<response code="405">Api key or user token is invalid / expired</response>
    ///<response code="501">Error happened in request treatment</response>
    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", Type=typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
    public async Task SetLockInformations(HarvestFollowUpLockInfo lockInfo)
    {
        var worker = new Business.HarvestFollowUp.Common.LockWorker(dal);
        // The transaction is opened here and not inside the worker; an exception from the worker
        // leaves CommitTransactionAsync unreached.
        await dal.Dal.OpenTransactionAsync();
        await worker.SetLockInformations(lockInfo);
        await dal.Dal.CommitTransactionAsync();
    }

    ///<summary>Provides lock information for date and team.</summary>
    ///<param name="date">date of harvest, criterion to search lock informations. "date": "2027-10-01T00:00:00Z </param>
    ///<param name="harvestTeam">harvest team code, criterion to search lock informations.</param>
    ///<returns>Task&lt;HarvestFollowUpLockInfo&gt; lockInfo</returns>
    ///<response code="200">Resource is retrieved</response>
    ///<response code="404">Entity does not exist with given code</response>
    ///<response code="405">Api key or user token is invalid / expired</response>
    ///<response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("{date}/{harvestTeam}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", Type=typeof(BusinessError))]
    public async Task<HarvestFollowUpLockInfo> GetLockInformations(DateTime date, string harvestTeam)
    {
        var worker = new Business.HarvestFollowUp.Common.LockWorker(dal);
        // The time-of-day part is reduced to a date, so any time on the same day targets the same
        // lock.
        return await worker.GetLockInformations(MappingTools.ToDateOnly(date), harvestTeam);
    }

    ///<summary>Deletes <see cref="HarvestFollowUpLockInfo" /></summary>
    ///<param name="date">date of harvest, criterion to search lock informations. "date": "2027-10-01T00:00:00Z </param>
    ///<param name="harvestTeam">harvest team code, criterion to search lock informations.</param>
    ///<returns></returns>
    ///<response code="200">Entity is deleted</response>
    ///<response code="404">Entity does not exist with given code</response>
    ///<response code="405">Api key or user token is invalid / expired</response>
    ///<response code="501">Error happened in request treatment</response>
    [HttpDelete]
    [Route("{date}/{harvestTeam}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", Type=typeof(BusinessError))]
    public async Task DeleteLockInformations(DateTime date, string harvestTeam)
    {
        // Unlike the read, the delete runs inside a transaction, and it commits only after the
        // worker returns.
        await dal.Dal.OpenTransactionAsync();
        var worker = new Business.HarvestFollowUp.Common.LockWorker(dal);
        // The date is truncated the same way as in GetLockInformations, so a read and a delete
        // with the same day match the same entry.
        await worker.DeleteLockInformations(MappingTools.ToDateOnly(date), harvestTeam);
        await dal.Dal.CommitTransactionAsync();
    }
}
