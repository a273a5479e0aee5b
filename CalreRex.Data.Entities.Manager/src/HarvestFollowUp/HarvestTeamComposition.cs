/*
 * Pairs a pseqent header with its last pseqdet detail. The parameterless constructor leaves both
 * null until they are assigned.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class HarvestTeamComposition
{
    public pseqent Header { get; set; }
    public pseqdet LastDetail { get; set; }

    public HarvestTeamComposition() : this(null, null)
    {
    }

    public HarvestTeamComposition(pseqent header, pseqdet lastDetail)
    {
        Header = header;
        LastDetail = lastDetail;
    }
}
