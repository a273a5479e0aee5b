namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

/// <summary>
/// Result row of harvester duties by surface; the two situations hold the harvester's own figures
/// and those of the sharing third.
/// </summary>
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
    /// <summary>
    /// Areas are kept as doubles; no relation between total, worked and partial area is enforced
    /// here.
    /// </summary>
    public double TotalArea { get; set; }
    public double WorkedArea { get; set; }
    public double PartialArea { get; set; }
}
