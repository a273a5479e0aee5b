/*
 * Serves HTTP endpoints for quality notations identified by a code, plus two endpoints that
 * compute a quality grid evaluation for a palette. The CRUD actions build a QualityNotationWorker
 * over dal and dalBase for each request, and the route id is wrapped in a QualityNotationKey
 * before it reaches the worker. Create, Update and Delete each open a transaction on dal.Dal and
 * commit it after the worker returns, while the reads and the note computations run without one.
 * Both ComputeNote overloads use a QualityNoteGridFacade built on dal alone.
 */
using System.Collections.Generic;
using System.Net.Mime;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using CalreRex.Info.Service.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp.Dock;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;

/// <summary>
/// dalBase goes only to the worker, never to the grid facade.
/// </summary>
[ApiController]
[Route("NoteQualiteServices")]
[ApiExplorerSettings(GroupName = "Harvest follow up")]
public class QualityNotationServices(
    IDalApports dal,
    IDalBase dalBase)
 : ControllerBase, IQualityNotationServices
{
    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(404, "Entity does not exist with given code", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<QualityNotationInfo> Get(string id)
    {
        var worker = new QualityNotationWorker(dal, dalBase);

        // The route id becomes the key's Code, so the lookup matches on code alone.
        return await worker.GetByCode(new QualityNotationKey { Code = id });
    }

    [HttpGet]
    [Route("")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<QualityNotationInfo>> GetAll()
    {
        var worker = new QualityNotationWorker(dal, dalBase);

        // The worker is given null as its only argument, so this endpoint takes no filter from the
        // request.
        return await worker.GetAll(null);
    }

    [HttpPost]
    [Route("")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<QualityNotationInfo> Create(QualityNotationInfo note)
    {
        await dal.Dal.OpenTransactionAsync();

        var worker = new QualityNotationWorker(dal, dalBase);
        // The object returned by the worker, not the posted note, is sent back, and only after the
        // commit succeeds.
        var result = await worker.Create(note);

        await dal.Dal.CommitTransactionAsync();

        return result;
    }

    [HttpPut]
    [Route("{id}/")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized", null)]
    [SwaggerResponse(404, "Entity does not exist with given code", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Update(string id, QualityNotationInfo note)
    {
        await dal.Dal.OpenTransactionAsync();

        var worker = new QualityNotationWorker(dal, dalBase);
        // The route id selects the record, and the body carries the values to apply.
        QualityNotationKey key = new() { Code = id };

        await worker.Update(key, note);

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("{id}/")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Data cannot be deleted", typeof(BusinessError))]
    [SwaggerResponse(403, "Access to this option is not authorized", null)]
    [SwaggerResponse(404, "Entity does not exist with given code", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string id)
    {
        await dal.Dal.OpenTransactionAsync();

        var worker = new QualityNotationWorker(dal, dalBase);

        // If the worker throws, the commit below is not reached.
        await worker.Delete(new QualityNotationKey { Code = id });

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpGet]
    [Route("calculer_note/{annee}/{paletteId}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(404, "Entity does not exist with given code", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<GridEvaluationInfo> ComputeNote(string annee, string paletteId)
    {
        // Evaluates a palette looked up by annee and paletteId, unlike the POST overload, which
        // scores the palette sent in the body.
        QualityNoteGridFacade facade = new(dal);

        return await facade.EvaluateNoteOnPalette(annee, paletteId);
    }

    [HttpPost]
    [Route("calculer_note/{centre}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(404, "Entity does not exist with given code", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<GridEvaluationInfo> ComputeNote(string centre, FullPaletteInfo palette)
    {
        QualityNoteGridFacade facade = new(dal);
        // The route's centre replaces any ArrivalCenter in the posted palette before evaluation,
        // so the value in the body is never used.
        palette.ArrivalCenter = centre;

        return await facade.EvaluateNoteOnPalette(palette);
    }
}
