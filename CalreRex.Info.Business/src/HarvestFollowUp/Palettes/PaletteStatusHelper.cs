/*
 * Sorts action type codes into groups. REC, RED and DEC are receptions. ENC and END are
 * expeditions, and PRE also counts as an expedition unless the caller excludes it.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Text;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public static class PaletteStatusHelper
    {
        public static bool IsReceptionAction(string actionType)
        {
            if (actionType.IsOneOf(
                    "REC",
                    "RED",
                    "DEC"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// PRE counts as an expedition by default. PaletteSendingCanceller passes false so that
        /// only real sendings are considered.
        /// </summary>
        public static bool IsExpeditionAction(string actionType, bool withPreparation = true)
        {
            if (actionType.IsOneOf("ENC",
                "END"))
            {
                return true;
            }

            if (withPreparation && actionType.Equals("PRE"))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Exact match on the preparation code "PRE".
        /// </summary>
        public static bool IsPreparation(string actionType)
        {
            return actionType.Equals("PRE");
        }
    }
}
