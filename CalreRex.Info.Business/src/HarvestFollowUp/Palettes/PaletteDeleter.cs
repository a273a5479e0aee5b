/*
 * Soft-deletes harvest palettes and cleans up the records linked to them. Delete loads the
 * palettes matching a year and a list of identifiers through a locked query and runs the shared
 * DoDelete on each one. ValidateDelete loads one palette by identifier and runs DoDelete in
 * validation-only mode, so both entry points go through the same validation. For each palette,
 * DoDelete validates it, records a SUP action and sets the palette state to SUP. It then removes
 * crate links and batch assignments, clears the palette identifier on weighing rows, and publishes
 * a notification when a mediator is present.
 */
using CalreRex.Common.Tools;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes;

/// <summary>
/// Deleter for cleaning up harvest palettes and their associated data
/// </summary>
public class PaletteDeleter
{
    /// <summary>
    /// Data access wrapper: its Dal property goes to every manager call, and ValidationHelper
    /// receives the wrapper itself.
    /// </summary>
    readonly IDalApports dal;
    /// <summary>
    /// Used only to publish the deletion notification; DoDelete skips publishing when it is null.
    /// </summary>
    readonly IMediator mediator;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dal"></param>
    /// <param name="mediator"></param>
    public PaletteDeleter(IDalApports dal, IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }

    /// <summary>
    /// Delete a palette, with a validation for each of the palette
    /// </summary>
    /// <param name="year"></param>
    /// <param name="idts"></param>
    /// <returns></returns>
    public async Task Delete(string year, IList<string> idts)
    {

        var manager = ManagerFactory
            .GetManager<IPaletteManager>();

        // Year and identifier list are combined, so only palettes of that harvest year match.
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(
            "ANNEEV_XX", year));
        options.AddCriterion(Criteria.In(
            "IDTPAL_MP", idts));

        // All matching palettes are loaded before any deletion starts; identifiers with no match
        // are simply absent, and an empty result deletes nothing.
        var palettes = await manager
            .GetQuery(dal.Dal, options)
            .Lock()
            .ToListAsync();

        // Each palette is validated and deleted in turn, in the order the query returned them.
        foreach (var palette in palettes)
        {
            await DoDelete(palette);
        }

    }

    /// <summary>
    /// Validate the deletion of a palette, without deleting it
    /// </summary>
    /// <param name="year"></param>
    /// <param name="idt"></param>
    /// <returns></returns>
    public async Task ValidateDelete(string year, string idt)
    {

        var manager = ManagerFactory
            .GetManager<IPaletteManager>();

        // Looked up through a key that holds only the identifier.
        pmcupal palette = manager.GetByCode(dal.Dal, new PalettePk
        {
            Identifier = idt
        });

        // With validationOnly set, DoDelete returns right after validation, so nothing is written
        // or published.
        await DoDelete(palette, true);
        
    }

    /// <summary>
    /// Cascade delete for palette
    /// </summary>
    async Task DoDelete(pmcupal palette, bool validationOnly = false)
    {

        var manager = ManagerFactory
            .GetManager<IPaletteManager>();

        // This mapped copy is what gets validated, feeds most action fields and becomes the
        // notification payload.
        var info = MapperFacade.Map<pmcupal, PaletteInfo>(palette);

        // Validate the deletion
        var helper = new ValidationHelper(dal);
        await helper.ValidateDeletion(info);

        if (validationOnly)
        {
            return;
        }

        //Insert Delete action
        // Get the last action
        var actionManager = ManagerFactory
            .GetManager<IPaletteActionManager>();
        // Read before the SUP action is created, so it is the palette's previous action and not
        // the new one. When there is none, the null-conditional chain yields null for the four
        // copied fields.
        var lastAction = await actionManager
            .GetLastAction(dal.Dal, palette.IDTPAL_MP);

        // Records the deletion. The crate count, parcel, product, variety, town, team, custom data
        // and quality note come from the palette. The arrival and departure centres, vehicle and
        // batch come from the last action. Both timestamps take the local time.
        var action = new pmcuact
        {
            IDTPAL_MP = info.Identifier!,
            IDTACT_MA = IdGen.GetId(),
            CODUTI_UT = LoginValidation.GetCurrentUserCode(),
            DATHEU_MA = DateTime.Now,
            HORODA_MA = DateTime.Now,
            NBRCAI_MA = info.CratesCount,
            TYPACT_MA = "SUP",
            CENARR_MA = lastAction?.CENARR_MA.HandleString(),
            CENDEP_MA = lastAction?.CENDEP_MA.HandleString(),
            CODVEH_VH = lastAction?.CODVEH_VH.HandleString(),
            IDTLOT_ML = lastAction?.IDTLOT_ML.HandleString(),
            NPARCL_MA = info.ParcelCode.HandleString(),
            CODDEN_DM = info.Product.HandleString(),
            CODCEP_CE = info.GrapeVariety.HandleString(),
            CODCOM_CO = info.Town.HandleString(),
            CODEQU_EQ = info.HarvestTeam.HandleString(),
            PART01_MA = info.CustomData1.HandleString(),
            PART02_MA = info.CustomData2.HandleString(),
            PART03_MA = info.CustomData3.HandleString(),
            PART04_MA = info.CustomData4.HandleString(),
            PART05_MA = info.CustomData5.HandleString(),
            CODNOT_NQ = info.QualityNote.HandleString(),
            DATCUE_MA = info.HarvestDate.ToDateOnly().Value
        };

        await actionManager.CreateAsync(dal.Dal, action);

        var pmuManager = ManagerFactory
            .GetManager<IPaletteManager>();

        // Mark the palette as deleted
        palette.ETACRT_MP = "SUP";
        // The palette row is kept and only marked SUP, so it still exists after deletion.
        await pmuManager.UpdateAsync(dal.Dal, palette);

        // Delete palette links with crates
        var linkOptions = new FindOptions();
        linkOptions.AddCriterion(Criteria.Equals(
            PmculpaFields.IDTPAL_MP, palette.IDTPAL_MP));

        // Removes every crate link row carrying this palette identifier.
        await ManagerFactory
            .GetManager<ILinkPaletteBatchManager>()
            .DeleteAllAsync(dal.Dal, linkOptions);

        // Update related crates
        var cratesOptions = new FindOptions();
        // Weighing rows are matched on both year and palette identifier.
        cratesOptions.AddCriterion(Criteria.Equals(
            PbprappFields.ANNEEV_XX,
            palette.ANNEEV_XX));
        cratesOptions.AddCriterion(Criteria.Equals(
            PbprappFields.IDTPAL_MP,
            palette.IDTPAL_MP));

        var weighingManager = ManagerFactory
            .GetManager<IWeighingPaletteManager>();

        var cratesUpdates = weighingManager.CreateSetPropertyBuilder();
        // Detaches weighing rows by setting their palette identifier to an empty string rather
        // than deleting them.
        cratesUpdates.SetProperty(p => p.IDTPAL_MP, string.Empty);

        // Applies that single property change to all matching rows in one bulk update.
        await weighingManager
            .UpdateAllAsync(dal.Dal, cratesOptions, cratesUpdates);

        // Delete palette link with batch

        var paletteBatchOptions = new FindOptions();

        paletteBatchOptions.AddCriterion(Criteria.Equals(
            PpallotFields.ANNEEV_XX,
            palette.ANNEEV_XX));
        paletteBatchOptions.AddCriterion(Criteria.Equals(
            PpallotFields.IDTPAL_MP,
            palette.IDTPAL_MP));

        // Removes the palette's batch assignments for its year.
        await ManagerFactory
            .GetManager<IPaletteBatchAssignmentManager>()
            .DeleteAllAsync(dal.Dal, paletteBatchOptions);

        // The entity was already saved with SUP; this sets the mapped copy too, so the
        // notification reports the new state.
        info.CurrentState = "SUP";

        // Notification
        if (mediator != null)
        {
            await mediator.Publish(new PaletteDeletedNotification(info));
        }

    }

}
