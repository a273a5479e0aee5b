/*
 * Manages palette batches of a harvest year over HTTP. Each write action creates a
 * PaletteBatchWorker with the data access and mediator, opens a transaction on the shared data
 * access, runs one worker call, then commits; reads skip the transaction. Listing by year goes
 * through a generic reading helper rather than the worker, and free-form search is delegated to
 * BatchPalettesFinder.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Batches;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Exceptions.Data;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;

[ApiController]
[Route("LotPaletteCueilletteServices")]
[ApiExplorerSettings(GroupName = "Harvest follow up")]
public class HarvestFollowUpBatchPalettesServices : ControllerBase, IHarvestFollowUpBatchPalettesServices
{
    /// <summary>
    /// Handed to every PaletteBatchWorker; this class never calls it directly.
    /// </summary>
    private IMediator mediator;
    private IDalApports dal;

    public HarvestFollowUpBatchPalettesServices(IDalApports dal, IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }

    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<BatchPalettesInfo> CreatePalettesBatch(CreatePalettesBatchModel model)
    {
        PaletteBatchWorker worker = new PaletteBatchWorker(dal, mediator);

        // The commit is only reached if CreateBatch completes. An exception leaves the transaction
        // uncommitted, and what happens to it then is up to the data access layer.
        await dal.Dal.OpenTransactionAsync();
            BatchPalettesInfo result = await worker.CreateBatch(model.Batch, model.Palettes);
        await dal.Dal.CommitTransactionAsync();

        return result;
    }

    [HttpDelete]
    [Route("{annee}/{idt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task DeleteBatch(string annee, string idt, [FromQuery] bool removePalettes = false)
    {
        PaletteBatchWorker worker = new PaletteBatchWorker(dal, mediator);

        await dal.Dal.OpenTransactionAsync();
            // removePalettes comes from the query string and defaults to false; it is passed to
            // the worker unchanged, and the worker decides what happens to the batch's palettes.
            await worker.DeleteBatch(annee, idt, removePalettes);
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpGet]
    [Route("{annee}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<BatchPalettesInfo>> GetAll(string annee)
    {
        // Filters the ANNEEV_XX field of pmculot rows by year, and the helper returns them as
        // BatchPalettesInfo; no worker and no transaction are involved.
        ReadingServiceHelper<BatchPalettesInfo, pmculot, uint> helper = new();
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
        return await helper.GetAllWithOptions(dal.Dal, options);
    }

    [HttpGet]
    [Route("{annee}/{idt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<BatchPalettesInfo> GetBatch(string annee, string idt, [FromQuery] bool withPalettes = false, [FromQuery] bool withPalettesDetails = false)
    {
        PaletteBatchWorker worker = new PaletteBatchWorker(dal, mediator);

        // GetFullBatches takes a list of ids, so the single id is wrapped in a one-element
        // collection and the first result is taken. The result may itself be null, hence the
        // null-conditional access.
        var result = await worker.GetFullBatches(annee, [idt]);
        var batch = result?.FirstOrDefault();
        // A batch from another year is treated the same as a missing one, so annee and idt must
        // both match.
        if (batch == null || !batch.Year.Equals(annee))
            throw new DataNotFoundException();

        // withPalettesDetails only has an effect when withPalettes is true, because it is read
        // solely inside this branch.
        if (withPalettes) 
            await worker.RetrievePalettes([batch], withPalettesDetails);
        return batch;
    }

    [HttpPut]
    [Route("{annee}/{idtBatch}/{idtPalette}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task AddPaletteToBatch(string annee, string idtBatch, string idtPalette)
    {
        PaletteBatchWorker worker = new PaletteBatchWorker(dal, mediator);
        // Uses the same open-run-commit sequence as batch creation, so adding or removing a
        // palette each runs inside one transaction.
        await dal.Dal.OpenTransactionAsync();
        await worker.AddPalette(annee, idtBatch, idtPalette);
        await dal.Dal.CommitTransactionAsync();
    }
    
    [HttpDelete]
    [Route("{annee}/{idtBatch}/{idtPalette}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task RemovePaletteFromBatch(string annee, string idtBatch, string idtPalette)
    {
        PaletteBatchWorker worker = new PaletteBatchWorker(dal, mediator);
        await dal.Dal.OpenTransactionAsync();
        await worker.RemovePalette(annee, idtBatch, idtPalette);
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpPost]
    [Route("find/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<BatchPalettesInfo>> FindPalettes(BatchFindPalettesModel model)
    {
        // The finder gets only the data access, not the mediator, and takes both the filter and
        // the options from the posted model.
        return await new BatchPalettesFinder(dal).Find(model.Filter, model.Options);
    }
}
