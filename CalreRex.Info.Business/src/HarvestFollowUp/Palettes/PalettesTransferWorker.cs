/*
 * Moves harvest palettes from one center to another within a given year. Transfer loads the named
 * palettes with their weighings, merges repeated requests per palette, validates them and then
 * handles each one. A request for the palette's whole usage net weight records a departure action
 * on the palette itself. Any other amount splits the palette: the original is reweighed for the
 * remainder, and a new palette is created with the requested crates and kilos, copied batch links
 * and an arrival action. The returned result lists one entry per merged request, and
 * UpdateWeighingPalettes takes that result to point weighing rows from split origins to their new
 * palettes.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Cache;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes;

public class PalettesTransferWorker
{
  private readonly IDalApports dal;
  private readonly IMediator mediator;
  /// <summary>
  /// Tare unit cache built over the same data layer; SplitPalette passes it to ComputeGrossWeight
  /// to derive gross weights for both new weighings.
  /// </summary>
  private readonly IInfoCache<TareUnitKey, punites, TareUnitInfo> unitCache;

  public PalettesTransferWorker(IDalApports dal, IMediator mediator)
  {
    this.dal = dal;
    this.mediator = mediator;
    unitCache = new InfoCache<TareUnitKey, punites, TareUnitInfo, ITareUnitManager>(dal.Dal);
  }


  public async Task<PalettesTransferResult> Transfer(string year, PalettesTransferModel model)
  {
    // Palettes are loaded before the merge, so a repeated identifier only appears twice in the IN
    // list and loads no extra rows.
    var palettes = await GetPalettes(year, model);

    // Consolidate the duplicated definitions
    model.Transfers = model.Transfers.GroupBy(k => k.PaletteIdentifier).Select(
      group => new PaletteTransferDefinition()
      {
        PaletteIdentifier = group.Key,
        Crates = (uint)group.Sum(x => x.Crates),
        Kilos = group.Sum(x => x.Kilos)
      }).ToList();

    var validator = new ValidationHelper(dal);

    // Validation sees the merged totals, so two requests of 3 crates and 60 kg each on one palette
    // are checked as one request of 6 crates and 120 kg.
    await validator.ValidateTransfer(new PalettesTransfer { Year = year, Model = model, Palettes = palettes });

    return await DoTransfer(year, model, palettes);
  }


  private async Task<PalettesTransferResult> DoTransfer(string year, PalettesTransferModel model, IList<FullPaletteInfo> palettes)
  {
    var result = new PalettesTransferResult()
      { OriginCenter = model.OriginCenter, DestinationCenter = model.DestinationCenter };

    // One timestamp taken before the loop is used for every action in the run, so all transfers of
    // one call share the same action time.
    var timestamp = DateTime.Now;

    foreach (var def in model.Transfers)
    {
      // Palettes were queried by these same identifiers, so each merged definition is expected to
      // find its palette here.
      var palette = palettes.First(p => p.Identifier.Equals(def.PaletteIdentifier));

      await DoPaletteTransfer(new()
      {
        Year = year, Palette = palette, Kilos = def.Kilos, Crates = def.Crates, Origin = model.OriginCenter,
        Destination = model.DestinationCenter, Timestamp = timestamp,
      }, result);
    }

    return result;
  }

  /// <summary>
  /// Carries the values for one merged definition into the offload or split path, together with the
  /// run's shared timestamp.
  /// </summary>
  internal struct SinglePaletteTransfer
  {
    public required string Year { get; init; } 
    public required FullPaletteInfo Palette { get; init; }
    public required decimal Kilos { get; init; }  
    public required uint Crates { get; init; }   
    public required string Origin { get; init; } 
    public required string Destination { get; init; }   
  public required DateTime Timestamp { get; init; }

  }

  private async Task DoPaletteTransfer(SinglePaletteTransfer transfer, PalettesTransferResult result)
  {
    // Exact decimal equality with the usage net weight selects the whole-palette move. Any other
    // amount, for example 80 kg out of 200, goes through a split.
    if (transfer.Kilos == transfer.Palette.Weighing.Usage.NetWeight)
    {
      await OffloadPalette(transfer, result);
    }
    else
    {
      await SplitPalette(transfer, result);
    }
  }

  private async Task OffloadPalette(SinglePaletteTransfer transfer, PalettesTransferResult result)
  {
    var palette = transfer.Palette;

    // A DST action moves the existing palette itself. The departure center is where the palette
    // last arrived, not the model's origin center.
    var action = new PaletteActionInfo()
    {
      ActionType = "DST",
      PaletteIdentifier = palette.Identifier,
      Timestamp = transfer.Timestamp,
      ActionDateTime = transfer.Timestamp,
      DepartureCenter = palette.ArrivalCenter,
      ArrivalCenter = transfer.Destination
    };

    var creator = new PaletteActionCreator(dal, mediator);

    await creator.CreateAction(transfer.Year, palette.Identifier, action);

    result.Transfers.Add(new PaletteTransfer()
    {
      OriginPaletteIdentifier = palette.Identifier,
      Kind = PaletteTransferKind.Complete,
      Kilos = transfer.Kilos,
      Crates = transfer.Crates
    });
  }

  private async Task SplitPalette(SinglePaletteTransfer transfer, PalettesTransferResult result)
  {
    var palette = transfer.Palette;

    // Remainder weighing: 10 crates and 200 kg minus a request of 4 crates and 80 kg leaves 6
    // crates and 120 kg. The checked ushort cast throws if more crates are requested than the
    // palette holds.
    var weighing = new PaletteWeighingHeaderInfo()
    {
      CratesCount = checked((ushort)(palette.Weighing.Weighing.CratesCount - transfer.Crates)),
      NetWeight = palette.Weighing.Weighing.NetWeight - transfer.Kilos,
      IgnoreInWeighing = palette.Weighing.Weighing.IgnoreInWeighing,
      CrateType = palette.Weighing.Weighing.CrateType,
      PalettesCount = palette.Weighing.Weighing.PalettesCount,
      PaletteType = palette.Weighing.Weighing.PaletteType
    };

    // Gross weight is derived from tare units before the weighing is stored. Validation is
    // bypassed because the whole transfer was validated up front.
    await weighing.ComputeGrossWeight(unitCache);
    var weighMgr = new PaletteWeighingWorker(dal, mediator);
    await weighMgr.CreateWeighing(transfer.Year, palette.Identifier, weighing, ValidationMode.Bypass);

    // The new palette starts as a copy of the original and holds only the requested crate count.
    var newPalette = (PaletteInfo)palette.Clone();
    newPalette.CratesCount = (ushort)transfer.Crates;

    // The new palette is created under the user who created the original, or the current user when
    // no creation action is found.
    var paletteMgr = new PaletteCreator(dal, mediator) { ImpersonatedUser = await GetCreationUser(palette) };

    newPalette = await paletteMgr.Create(newPalette, true);
    // The new palette must carry the same batches as the original, so each link is copied before
    // any action is recorded on it.
    await DuplicateBatchLink(newPalette, palette);

    // An ENC action places the new palette at the destination. It uses the current vehicle, or the
    // last used one when no current vehicle is set.
    var actionInfo = new PaletteActionInfo()
    {
      ActionType = "ENC",
      ArrivalCenter = transfer.Destination,
      DepartureCenter = transfer.Origin,
      PaletteIdentifier = newPalette.Identifier,
      ActionDateTime = transfer.Timestamp,
      Timestamp = transfer.Timestamp,
      Vehicle = string.IsNullOrEmpty(palette.CurrentVehicle) ? palette.LastUsedVehicle : palette.CurrentVehicle
    };

    var actionCreator = new PaletteActionCreator(dal, mediator);
    // The stored entity is read back because DoCreateAction takes the entity, and its identifier
    // is used for the weighing and the result below.
    var newPaletteEntity = await ManagerFactory.GetManager<IPaletteManager>().GetByCode(dal.Dal, new PalettePk() { Identifier = newPalette.Identifier }).GetObjectAsync();

    await actionCreator.DoCreateAction(newPaletteEntity, actionInfo);

    // The split weighing counts crates only. It has zero palettes and no palette type, while the
    // remainder weighing keeps the original's palette count and type.
    var weighingSplitPalette = new PaletteWeighingHeaderInfo()
    {
      CratesCount = (ushort)transfer.Crates,
      NetWeight = transfer.Kilos,
      IgnoreInWeighing = palette.Weighing.Weighing.IgnoreInWeighing,
      CrateType = palette.Weighing.Weighing.CrateType,
      PalettesCount = 0,
      PaletteType = null
    };

    await weighingSplitPalette.ComputeGrossWeight(unitCache);

    await weighMgr.CreateWeighing(transfer.Year, newPaletteEntity.IDTPAL_MP, weighingSplitPalette, ValidationMode.Bypass);

    // A split entry records both identifiers, which UpdateWeighingPalettes later uses to repoint
    // weighing rows.
    result.Transfers.Add(new PaletteTransfer()
    {
      OriginPaletteIdentifier = transfer.Palette.Identifier,
      DestinationPaletteIdentifier = newPaletteEntity.IDTPAL_MP,
      Kind = PaletteTransferKind.Split,
      Kilos = transfer.Kilos,
      Crates = transfer.Crates
    });
  }

  private async Task DuplicateBatchLink(PaletteInfo newPalette, FullPaletteInfo originalPalette)
  {
    var linkManager = ManagerFactory.GetManager<ILinkPaletteBatchManager>();
    // Reads the original palette's batch links without tracking. When none exist, an empty list is
    // passed on and no link is created.
    var batches = await linkManager.GetQuery(dal.Dal).Where(l => l.IDTPAL_MP.Equals(originalPalette.Identifier)).ReadOnly().ToListAsync();
    IList<pmculpa> newLinks = new List<pmculpa>();

    foreach (var link in batches)
    {
      newLinks.Add(new pmculpa()
      {
        IDTASS_LP = IdGen.GetId(),
        IDTLOT_ML = link.IDTLOT_ML,
        IDTPAL_MP = newPalette.Identifier
      });
    }

    await linkManager.CreateAllAsync(dal.Dal, newLinks);
  }

  private async Task<string> GetCreationUser(FullPaletteInfo palette)
  {
    var creation = await palette.GetCreationAction(dal);
    // Falls back to the logged-in user's code when the palette has no creation action or that
    // action has no user.
    return creation?.User ?? LoginValidation.GetCurrentUserCode();
  }


  private async Task<IList<FullPaletteInfo>> GetPalettes(string year, PalettesTransferModel model)
  {
    var options = new FindOptions();
    options
      .Where(Criteria.Equals(PmcupalFields.ANNEEV_XX, year))
      .And(Criteria.In(PmcupalFields.IDTPAL_MP,
        model.Transfers.Select(t => t.PaletteIdentifier)));
    var query = ManagerFactory.GetManager<IPaletteManager>().GetAllAsync(dal.Dal, options);
    var palettes = await query;
    var result = MapperFacade.MapList<pmcupal, FullPaletteInfo>(palettes, null);
    // Weighings are only read here, so the worker is given no mediator.
    var worker = new PaletteWeighingWorker(dal, null);
    await worker.PopulateWithWeighings(year, result);

    return result;
  }

  /// <summary>
  /// Expects the result returned by Transfer. It runs one bulk update per split and skips complete
  /// transfers, whose palettes keep their identifiers.
  /// </summary>
  public async Task UpdateWeighingPalettes(string year, PalettesTransferResult result)
  {
    IWeighingPaletteManager manager = ManagerFactory.GetManager<IWeighingPaletteManager>();

    foreach (var transfer in result.Transfers)
    {
      if (transfer.Kind != PaletteTransferKind.Complete)
      {
        // Within the year, the update matches rows at the destination center whose center code
        // does not start with "C", whose TRCNSU_BP is zero and whose palette is the split origin,
        // and sets their palette to the new one.
        await manager.GetQuery(dal.Dal)
          .Where(x => x.ANNEEV_XX == year && !x.CNTPES_XX.StartsWith("C") && x.TRCNSU_BP == 0 && x.CNTPES_XX == result.DestinationCenter && x.IDTPAL_MP == transfer.OriginPaletteIdentifier)
          .PrepareUpdate()
          .Set(p => p.IDTPAL_MP, transfer.DestinationPaletteIdentifier)
          .ExecuteAsync();
      }
    }
  }
}
