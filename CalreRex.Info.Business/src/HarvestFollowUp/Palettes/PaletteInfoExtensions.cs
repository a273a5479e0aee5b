/*
 * Extends PaletteInfo with a lookup of its creation action: the palette action of type "CRE" for
 * the palette's identifier, mapped to PaletteActionInfo.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public static class PaletteInfoExtensions
    {
        public static async Task<PaletteActionInfo?> GetCreationAction(this PaletteInfo palette, IDalApports dal)
        {
            // When there are several "CRE" actions, the first the query yields is used, since no
            // ordering is added here.
            pmcuact? lAction = await ManagerFactory.GetManager<IPaletteActionManager>()
                .GetQuery(dal.Dal, null)
                .Where(a => a.IDTPAL_MP.Equals(palette.Identifier) && a.TYPACT_MA.Equals("CRE"))
                .FirstOrDefaultAsync();
            return MapperFacade.Map<pmcuact, PaletteActionInfo>(lAction);
        }
    }
}
