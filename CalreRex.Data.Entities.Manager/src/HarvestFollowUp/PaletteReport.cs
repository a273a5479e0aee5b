/*
 * Palette weight, crate and count totals with their breaks, details and id. Copies of this struct
 * share the same Breaks array and Details dictionary.
 */
namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public struct PaletteReport
{
    public double Weight { get; set; }
    public int Crates { get; set; }
    public int Count { get; set; }
    public string[] Breaks { get; set; }
    public IDictionary<PaletteBreakCriterion, object> Details { get; set; }
    public string Id { get; set; }
}
