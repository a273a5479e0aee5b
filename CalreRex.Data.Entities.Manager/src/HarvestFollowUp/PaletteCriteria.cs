/*
 * Groups a pmcuecq criteria header with its list of pmcucrq criterion rows.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp
{
    public class PaletteCriteria
    {
        public pmcuecq Header { get; set; }
        public IList<pmcucrq> Criteria { get; set; }
    }
}
