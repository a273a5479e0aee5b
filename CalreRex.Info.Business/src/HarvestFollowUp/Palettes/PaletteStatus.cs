/*
 * Adds an extension that tells whether an action differs from a given sending. PaletteStatus
 * itself has no members.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Text;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal static class PaletteActionExtensions
    {
        /// <summary>
        /// Returns false when either side is null, so a missing action never counts as different.
        /// Example: same centres, ENC against END gives true, because the action types differ.
        /// </summary>
        internal static bool IsNotEquivalentSending(this PaletteActionInfo action, PaletteActionInfo sendingAction)
        {
            if (action == null || sendingAction == null)
            {
                return false;
            }

            return action.ArrivalCenter != sendingAction.ArrivalCenter ||
                   action.DepartureCenter != sendingAction.DepartureCenter ||
                   action.ActionType != sendingAction.ActionType;
        }
    }

    internal class PaletteStatus
    {
    }
}
