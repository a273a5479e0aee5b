namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

/// <summary>
/// Value type, so copies are independent except for the shared Breaks array.
/// </summary>
public struct PaletteReport
{
    public double Weight { get; set; }
    public int Crates { get; set; }
    public int Count { get; set; }
    public string[] Breaks { get; set; }
    public IDictionary<PaletteBreakCriterion, object> Details { get; set; }
    public string HarvestTeam { get; set; }
    public DateOnly CreationDate { get; set; }
    public string Harvester { get; set; }
    public string GrapeVariety { get; set; }
    public string Town { get; set; }
    public string SurfaceIdentifier { get; set; }
    public string Center { get; set; }
    public string Vehicle { get; set; }
    public string CustomData1 { get; set; }
    public string CustomData2 { get; set; }
    public string CustomData3 { get; set; }
    public string CustomData4 { get; set; }
    public string CustomData5 { get; set; }
    public string QualityNotation { get; set; }
    public string Id { get; set; }
}
