/*
 * Decides whether a palette differs from its first recorded action. In state ENC or END it
 * compares crate count, team and parcel; in any other state it compares crate count only.
 */
using System;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Text;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    internal static class PaletteHelper
    {
        internal static bool IsPaletteModified(PaletteInfo palette)
        {
            if (palette.Actions == null || palette.Actions.Count == 0)
            {
                // Pas d'actions enregistrées
                return false;
            }
            // Si l'état est ENC ou END
            if (palette.CurrentState.IsOneOf("ENC", "END"))
            {
                // Example: in state ENC with 20 crates on the action and 18 on the palette, the
                // result is true.
                if (palette.Actions[0].CratesCount != palette.CratesCount)
                {
                    return true;
                }
                // String.Equals here is ordinal, and two null values count as equal.
                if (!String.Equals(palette.Actions[0].HarvestTeam, palette.HarvestTeam))
                {
                    return true;
                }
                if (!String.Equals(palette.Actions[0].ParcelCode, palette.ParcelCode))
                {
                    return true;
                }
            }
            else
            {
                if (palette.Actions[0].CratesCount != palette.CratesCount)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
