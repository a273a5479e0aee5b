/*
 * Exposes HTTP endpoints that link palettes to grape batches for a given annee and centre, read
 * those links and their dock-line statuses, transfer palettes between batches and serve a batch
 * follow-up PDF. Each action builds business objects from the injected dal, dalBase and mediator,
 * turns route values into identifiers such as GrapeBatchIdentifier, and delegates to them. The
 * four write actions open a transaction on dal.Dal first and commit it only after the worker call
 * returns, while the three reads run without one. The add and remove actions first load the
 * palette through PaletteReader and hand that object, not the raw id, to the worker.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using CalreRex.Info.Service.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp.Dock;
using Id.Common.Mediator;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;

/// <summary>
/// The constructor parameters are captured and shared by the actions, so each request builds fresh
/// business objects around the same injected data access.
/// </summary>
[ApiController]
[Route("AssociationPaletteLotsServices")]
[ApiExplorerSettings(GroupName = "Harvest follow up")]
public class PaletteBatchAssociationServices(
    IDalApports dal,
    IDalBase dalBase,
    IMediator mediator)
 : ControllerBase, IPaletteBatchAssociationServices
{
    [HttpGet]
    [Route("etat/{annee}/{centre}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<DockLineStatusInfo>> GetStatuses(string annee, string centre, [FromQuery] string? paletteId = null, [FromQuery] string? lot = null)
    {
        DockLinesStatusProvider biz = new(dal);
        DockLineStatusOptions options = new() { Year = annee, Center = centre };

        // Null and empty query values both leave the filter unset, so ?paletteId=P7 gives Palettes
        // = ["P7"], while ?paletteId= leaves Palettes as DockLineStatusOptions sets it.
        if (!string.IsNullOrEmpty(paletteId))
        {
            options.Palettes = [paletteId];
        }

        if (!string.IsNullOrEmpty(lot))
        {
            options.Batches = [lot];
        }

        return await biz.GetStatuses(options);
    }

    [HttpPost]
    [Route("association/{annee}/{centre}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task AddAssociations(string annee, string centre, AddAssociationModel model)
    {
        // Opened before the palette is read, so the lookup and the association writes share one
        // transaction, and the commit is reached only if no awaited step throws.
        await dal.Dal.OpenTransactionAsync();

        PaletteReader paletteReader = new(dal);
        // The palette is looked up by annee and identifier only, and centre is used only for the
        // batch keys.
        PaletteInfo palette = await paletteReader.GetPaletteInformations(annee, model.PaletteIdentifier!, false, false, false);

        PaletteBatchAssociationWorker worker = new(dal, dalBase, mediator);
        // Each key of model.Batches becomes a batch number under the route's annee and centre, and
        // its value is kept, so {"12": v} becomes {(annee, centre, "12"): v}.
        var batches = model.Batches.ToDictionary(x => new GrapeBatchIdentifier { Year = annee, Center = centre, Number = x.Key }, x => x.Value);

        // Overwrite picks between the worker's two write paths, and both receive the same palette
        // and batch map.
        if (model.Overwrite)
        {
            await worker.SetAssociations(palette, batches!);
        }
        else
        {
            await worker.AddAssociation(palette, batches!);
        }

        await dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// The optional trailing route segment narrows the list to one palette, and null is passed on
    /// when it is absent.
    /// </summary>
    [HttpGet]
    [Route("palettes/{annee}/{centre}/{paletteId?}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<PaletteBatchAssociationInfo>> GetAll(string annee, string centre, string? paletteId = null)
    {
        PaletteBatchAssociationWorker biz = new(dal, dalBase, mediator);

        return await biz.GetPalettesAssociations(annee, centre, paletteId);
    }

    /// <summary>
    /// This overload takes no centre or batch, so DeleteAssociations receives only the palette,
    /// while the overload below narrows the deletion to one batch.
    /// </summary>
    [HttpDelete]
    [Route("association/{annee}/{idtPalette}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task RemoveAssociations(string annee, string idtPalette)
    {
        await dal.Dal.OpenTransactionAsync();

        PaletteReader paletteReader = new(dal);
        PaletteInfo palette = await paletteReader.GetPaletteInformations(annee, idtPalette, false, false, false);

        PaletteBatchAssociationWorker biz = new(dal, dalBase, mediator);

        await biz.DeleteAssociations(palette);

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("association/{annee}/{centre}/{numeroLot}/{idtPalette}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task RemoveAssociations(string annee, string centre, string numeroLot, string idtPalette)
    {
        await dal.Dal.OpenTransactionAsync();

        PaletteReader paletteReader = new(dal);
        PaletteInfo palette = await paletteReader.GetPaletteInformations(annee, idtPalette, false, false, false);

        PaletteBatchAssociationWorker biz = new(dal, dalBase, mediator);
        // The key is built from annee, centre and numeroLot the same way AddAssociations builds
        // its keys, so a batch added there can be addressed here.
        GrapeBatchIdentifier batchIdentifier = new() { Year = annee, Center = centre, Number = numeroLot };

        await biz.DeleteAssociations(palette, batchIdentifier);

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpPost]
    [Route("transfert/{annee}/{centre}/{lotSource}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Transfer(string annee, string centre, string lotSource, TransferModel model)
    {
        // Source and destination share the route's annee and centre and differ only by batch
        // number, so a transfer never crosses years or centres.
        GrapeBatchIdentifier source = new() { Year = annee, Center = centre, Number = lotSource };
        GrapeBatchIdentifier destination = new() { Year = annee, Center = centre, Number = model.DestinationBatch };

        await dal.Dal.OpenTransactionAsync();

        await new PaletteBatchTransferWorker(dal, dalBase, mediator).Transfer(source, destination, model.PalettesQuantities);

        await dal.Dal.CommitTransactionAsync();
    }

    [HttpGet]
    [Route("document/{annee}/{centre}/{lot}")]
    [SwaggerResponse(200, null, null)]
    [SwaggerResponse(404, "Entity does not exist with given code", null)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired", null)]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IActionResult> GetDocumentBatch(string annee, string centre, string lot)
    {
        BatchEditionHelper helper = new(dal);
        // The download name embeds the route values, so annee A, centre C and lot L give
        // FicheSuiviLot_A_C_L.PDF.
        FileStreamResult output = new(await helper.GetDocument(annee, centre, lot), MediaTypeNames.Application.Pdf)
        {
            FileDownloadName = $"FicheSuiviLot_{annee}_{centre}_{lot}.PDF",
        };

        return output;
    }

}
