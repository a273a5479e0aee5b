/*
 * Holds a commitment summary for a year and company, with its rule, productivity, weighing flag
 * and committed area.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Commitments;

public class CommitmentSumUp
{
    public string Year { get; set; }
        
    public string Company { get; set; }
        
    /// <summary>
    /// Typed as object, so any value fits here and readers must cast it to what was stored.
    /// </summary>
    public object Harvester { get; set; }
        
    public string CommitmentRule { get; set; }
        
    public string Productivity { get; set; }
        
    public bool IgnoreInWeighing { get; set; }
        
    public decimal CommitedArea { get; set; }
}
