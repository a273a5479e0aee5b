/*
 * Two plain data holders: one surface row with its variety, town, third, year and worked area, and
 * a summary of areas per year and harvester.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Surfaces;

public class Surface
{
    public string GrapeVariety { get; set; }
    public string GrapeVarietyLabel { get; set; }
    public string Town { get; set; }
    public string TownName { get; set; }
    public string ThirdCode { get; set; }
    public string Year { get; set; }
    /// <summary>
    /// WorkedArea is a double while SurfaceSumUp keeps its areas as decimal, so copying between
    /// them needs an explicit conversion.
    /// </summary>
    public double WorkedArea { get; set; }
    public string CommitmentRule { get; set; }
    public string CenterCode { get; set; }
}

public class SurfaceSumUp
{
    public string Year { get; set; }
    public string Harvester { get; set; }
    public string CommitmentRule { get; set; }
    public string Productivity { get; set; }
    public bool IgnoreInWeighing { get; set; }
    public decimal TotalArea { get; set; }
    public decimal PartArea { get; set; }
    public decimal HarvestArea { get; set; }
    public string Company { get; set; }
}
