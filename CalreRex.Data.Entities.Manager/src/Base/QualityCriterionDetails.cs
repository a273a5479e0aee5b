/*
 * Pairs one pcritqu criterion with a list of pcritva values.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Base;

public class QualityCriterionDetails
{
    public pcritqu Criterion { get; set; }
    public IList<pcritva> Values { get; set; }
}
