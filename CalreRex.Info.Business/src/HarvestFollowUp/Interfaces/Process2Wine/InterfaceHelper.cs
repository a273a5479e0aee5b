/*
 * Decides whether a palette goes to the intake ticket interface: only when a weighing exists and
 * the palette's state is neither "REC" nor "DEC".
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Text;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;

internal class InterfaceHelper
{
    internal static bool PaletteMustBeSent(PaletteInfo palette, PaletteInfo? oldPalette, PaletteWeighingInfo? weighingInfo, pmcutrf transmission)
    {
        if (weighingInfo == null)
        {
            return false;
        }

        if (palette.CurrentState.IsOneOf("REC", "DEC"))
        {
            return false;
        }

        return true;
    }
}
