/*
 * Applies incoming palette header data to stored palettes. Each entry is matched against palettes
 * that are loaded and locked by identifier. Unknown entries go to PaletteCreator and existing ones
 * go through DoUpdate. DoUpdate rejects deleted palettes, merges the header into the mapped
 * palette, transcodes and validates it, then writes the entity, records a "MOD" action and
 * publishes a notification with the before and after states. ValidateUpdate runs the same checks
 * without writing, through DoUpdate's validation-only mode or the creator's validation.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes;

public class PaletteUpdater
{
  private readonly IDalApports dal;
  private readonly IMediator mediator;
  /// <summary>
  /// Built once from the same dal and reused by every DoUpdate call on this instance.
  /// </summary>
  private readonly PaletteTranscodifier transcodifier;
  
  public PaletteUpdater(IDalApports dal, IMediator mediator)
  {
    this.dal = dal;
    this.mediator = mediator;
    this.transcodifier = new PaletteTranscodifier(dal);
  }

  public async Task<PaletteInfo> Update(string year, string idt, PaletteHeaderInfo palette)
  {
    IList<Tuple<string, PaletteHeaderInfo>> paletteList = new List<Tuple<string, PaletteHeaderInfo>>();
    paletteList.Add(new Tuple<string, PaletteHeaderInfo>(idt, palette));
    var result = await this.Update(year, paletteList);
    // The list holds one entry, so the first result is the created or updated palette for idt.
    return result?.FirstOrDefault();
  }
  
  public async Task<IList<PaletteInfo>> Update(string annee, IList<Tuple<string, PaletteHeaderInfo>> palettes)
  {
    IList<PaletteInfo> result = new List<PaletteInfo>();
    
    // Duplicate identifiers in the input make ToDictionary throw before any palette is loaded or
    // locked. Only the keys are used; the loop below walks the original list, so results come back
    // in input order.
    var palettesData = palettes.ToDictionary(x => x.Item1, x => x.Item2);
    var nids = palettesData.Keys;

    // Load palettes and add locks
    var currentPalettes = await PaletteTools.GetAndLock(this.dal, nids);
    PaletteCreator paletteCreator = new PaletteCreator(this.dal, this.mediator);
    
    // Browse each palette
    foreach (var data in palettes)
    {
      // Matching is by exact identifier; any entry with no locked palette behind it is created
      // instead of updated.
      var palette = currentPalettes.FirstOrDefault(x => x.IDTPAL_MP.Equals(data.Item1));
      if (palette == null)
      {
        // Create palette
        result.Add(await paletteCreator.Create(data.Item2));
      }
      else
      {
        // Update palette
        result.Add(await this.DoUpdate(palette, data.Item2));
      }
    }

    return result;
  }
  
  public async Task ValidateUpdate(string year, string idt, PaletteHeaderInfo palette)
  {
    // Load palette
    var paletteManager = ManagerFactory.GetManager<IPaletteManager>();
    PalettePk palettePk = new PalettePk { Identifier = idt };
    // Unlike the batch Update, this lookup takes no lock, since nothing is written on this path.
    var paletteData = await paletteManager.GetByCode(this.dal.Dal, palettePk).GetObjectAsync();
    
    PaletteCreator paletteCreator = new PaletteCreator(this.dal, this.mediator);
    
    // Palette not found => create palette
    if (paletteData == null)
    {
      await paletteCreator.ValidateCreate(palette);
    }
    else
      await this.DoUpdate(paletteData, palette, true);
  }

  private async Task<PaletteInfo> DoUpdate(pmcupal palette, PaletteHeaderInfo header, bool validationOnly = false)
  {
    // Check status
    if (palette.ETACRT_MP.Equals("SUP"))
    {
      // A palette in status "SUP" blocks both real updates and validation.
      throw new DataValidationException("La palette est supprimée");
    }
    
    // Map palette to detailed info
    var paletteInfo = MapperFacade.Map<pmcupal, PaletteInfo>(palette);
    // The snapshot is taken before merging, so the notification carries the pre-update values.
    var oldPalette = (PaletteInfo)paletteInfo.Clone();
    
    // Merge infos from details to palette details
    IGenericMapper<PaletteHeaderInfo, PaletteInfo> mergingMapper = new PaletteMergingMapper();
    paletteInfo = mergingMapper.Transform(header, new UpdateMappingContext<PaletteInfo>(paletteInfo));
    
    // Check and complete data
    // Transcodification (read codes and complete infos)
    await this.transcodifier.TranscodePaletteData(paletteInfo);
    
    // Check data
    var validationHelper = new ValidationHelper(this.dal);
    await validationHelper.ValidatePalette(paletteInfo);
    
    // Validation mode stops once all checks have passed: no entity write, no action and no
    // notification, and the caller gets null.
    if (validationOnly)
      return null;

    var paletteManager = ManagerFactory.GetManager<IPaletteManager>();
    // Maps back through an update context built on the loaded entity rather than into a new
    // instance.
    var newData = MapperFacade.Map<PaletteInfo, pmcupal>(paletteInfo, new UpdateMappingContext<pmcupal>(palette));
    
    // Update palette data
    await paletteManager.UpdateAsync(this.dal.Dal, newData);
    
    // Create action
    var actionManager = ManagerFactory.GetManager<IPaletteActionManager>();
    // The last action is looked up by the stored identifier. Its four fields below carry over into
    // the new action, and with no previous action each goes through HandleString as null.
    var lastAction = await actionManager.GetLastAction(this.dal.Dal, palette.IDTPAL_MP);
    
    // DATHEU_MA and HORODA_MA come from two separate DateTime.Now reads. The remaining fields are
    // taken from the merged, transcoded info.
    var actionModel = new pmcuact
    {
      IDTPAL_MP = newData.IDTPAL_MP,
      IDTACT_MA = IdGen.GetId(),
      CODUTI_UT = LoginValidation.GetCurrentUserCode(),
      DATHEU_MA = DateTime.Now,
      HORODA_MA = DateTime.Now,
      NBRCAI_MA = paletteInfo.CratesCount,
      TYPACT_MA = "MOD",
      
      CENARR_MA = (lastAction?.CENARR_MA).HandleString(), 
      CENDEP_MA = (lastAction?.CENDEP_MA).HandleString(), 
      CODVEH_VH = (lastAction?.CODVEH_VH).HandleString(), 
      IDTLOT_ML = (lastAction?.IDTLOT_ML).HandleString(),  
      
      NPARCL_MA = paletteInfo.ParcelCode.HandleString(),
      CODDEN_DM = paletteInfo.Product.HandleString(),
      CODCEP_CE = paletteInfo.GrapeVariety.HandleString(),
      CODCOM_CO = paletteInfo.Town.HandleString(),
      CODEQU_EQ = paletteInfo.HarvestTeam.HandleString(),
      PART01_MA = paletteInfo.CustomData1.HandleString(),
      PART02_MA = paletteInfo.CustomData2.HandleString(),
      PART03_MA = paletteInfo.CustomData3.HandleString(),
      PART04_MA = paletteInfo.CustomData4.HandleString(),
      PART05_MA = paletteInfo.CustomData5.HandleString(),
      CODNOT_NQ = paletteInfo.QualityNote.HandleString(),
      DATCUE_MA = paletteInfo.HarvestDate.ToDateOnly().Value
    };
    
    await actionManager.CreateAsync(this.dal.Dal, actionModel);
    
    // The mediator is optional; without one the update and action are still saved, and no
    // notification is sent.
    if (this.mediator != null)
      await this.mediator.Publish(new PaletteUpdatedNotification(oldPalette, paletteInfo));
    
    return paletteInfo;
  }
}
