/*
 * Groups a price annex header with its article rows and rubric rows.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Contracts;

public class PriceAnnex
{
    public panxent Header { get; set; }
        
    public IList<panxdet> Articles { get; set; }
        
    public IList<panxrub> Rubrics { get; set; }
}
