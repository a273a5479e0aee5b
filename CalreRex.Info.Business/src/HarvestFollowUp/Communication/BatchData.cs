/*
 * Expedition summaries that share one batch identifier; the identifier stays null for unbatched
 * palettes.
 */
using System.Collections.Generic;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    internal class BatchData
    {
        public string? BatchIdentifier { get; set; }
        public IList<ExpeditionSummary> Expeditions { get; set; }
    }
}
