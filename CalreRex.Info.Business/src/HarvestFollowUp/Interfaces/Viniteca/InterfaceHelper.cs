/*
 * Static helpers decide whether a palette, or only its weight, must be resent after a change, and
 * find the exact date-time a palette was harvested. Both predicates compare the new palette with
 * its previous state field by field and return true at the first difference. A null previous state
 * means the palette is new, so it must be sent.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Query.Criteria;

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  internal static class InterfaceHelper
  {
    /// <summary>
    /// Looks up the first palette action of type CRE for this palette. If that action's timestamp
    /// falls on the palette's harvest date, its full date-time is returned; otherwise the bare
    /// harvest date is returned.
    /// </summary>
    internal static async Task<DateTime> GetPaletteHarvestDateTime(IDalApports dal, PaletteInfo palette)
    {
      var mng = BriroDor.Base.ManagerFactory.GetManager<Data.Entities.Manager.HarvestFollowUp.IPaletteActionManager>();

      var options = new Id.Common.Query.FindOptions();
      options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(Data.Entities.Model.PmcuactFields.IDTPAL_MP, palette.Identifier));
      options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(Data.Entities.Model.PmcuactFields.TYPACT_MA, "CRE"));

      var act = await mng.GetQuery(dal.Dal, options).FirstOrDefaultAsync();
      if (act != null && act.DATHEU_MA.Date.Equals(palette.HarvestDate))
      {
        return act.DATHEU_MA;
      }

      // HarvestDate must be set here, because Value throws on null; a null date never matches the
      // action date above.
      return palette.HarvestDate.Value;
    }

    /// <summary>
    /// Only a change of harvester, surface or crate count triggers a weight resend. Team, date and
    /// arrival center changes do not.
    /// </summary>
    internal static bool WeightMustBeSentAfterPaletteModification(PaletteInfo palette, PaletteInfo oldPalette)
    {
      if (oldPalette == null) return true; // new palette

      if (!string.Equals(palette.VinitecaHarvester, oldPalette.VinitecaHarvester)) return true;

      if (!string.Equals(palette.VinitecaSurfaceIdentifier, oldPalette.VinitecaSurfaceIdentifier)) return true;

      if (palette.CratesCount != oldPalette.CratesCount) return true;

      return false;
    }

    internal static bool PaletteMustBeSent(PaletteInfo palette, PaletteInfo oldPalette, Data.Entities.Model.pmcutrf transmission)
    {
      if (oldPalette == null)
      {
        // If oldPalette is null, it means that the palette does not exist in database
        return true;
      }

      // A missing transfer record, an empty remote id or an unset transmitted flag forces a resend
      // even when no field changed.
      if (transmission == null || string.IsNullOrEmpty(transmission.VTKTRP_ID) || !transmission.VTKTRP_TR)
      {
        // If transmission is null or does not have a vinitecaId or has not been marked as transmitted, it means that the deletion has failed
        return true;
      }

      if (!string.Equals(palette.HarvestTeam, oldPalette.HarvestTeam)) return true;

      if (!string.Equals(palette.VinitecaHarvester, oldPalette.VinitecaHarvester)) return true;

      if (!string.Equals(palette.VinitecaSurfaceIdentifier, oldPalette.VinitecaSurfaceIdentifier)) return true;

      // object.Equals compares the nullable dates by value, so two null dates count as equal.
      if (!object.Equals(palette.HarvestDate, oldPalette.HarvestDate)) return true;

      if (palette.CratesCount != oldPalette.CratesCount) return true;

      if (!string.Equals(palette.ArrivalCenter, oldPalette.ArrivalCenter)) return true;

      return false;
    }
  }
}
