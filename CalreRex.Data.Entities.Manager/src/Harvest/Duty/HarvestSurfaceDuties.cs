/*
 * Describes one harvester's duty line for a surface. It holds break values, the situations of the
 * harvester and of a sharing third, the areas, quality figures, and nested child duties.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public class HarvestSurfaceDuties
{
    public string Harvester { get; set; }
    public string LineType { get; set; }
    public string SharingMode { get; set; }
    public string SharingThird { get; set; }
    public string[] Breaks { get; set; }
    public string ProductFamily { get; set; }
    public string Product { get; set; }
    public string Ranking { get; set; }
    public HarvestSituation HarvesterSituation { get; set; }
    public HarvestSituation SharingThirdSituation { get; set; }
    public double TotalArea { get; set; }
    public double WorkedArea { get; set; }
    public double PartialArea { get; set; }
    public ushort Year { get; set; }
    public string Company { get; set; }
    public string CEP { get; set; }
    public uint InternalNumber { get; set; }
    public double? SharingMile { get; set; }
    public string Reason { get; set; }
    public string Situation { get; set; }
    public double Quantity { get; set; }
    public string RH { get; set; }
    public string RQS { get; set; }
    public double DRY_MATTER_AVG { get; set; }
    public double SpecificWeight { get; set; }
    public double WeightTons { get; set; }
    public IList<HarvestSurfaceDuties> Duties { get; set; }

    /// <summary>
    /// Builds a new array on each call by copying the existing values and appending value. A null
    /// Breaks counts as empty, so the first call yields a one-element array.
    /// </summary>
    public void AddBreak(string value) => Breaks = [.. Breaks ?? [], value];

    /// <summary>
    /// Creates the list on first use, so callers need not set up Duties before adding to it.
    /// </summary>
    public void AddDuty(HarvestSurfaceDuties duty) => (Duties ??= new List<HarvestSurfaceDuties>()).Add(duty);
}
