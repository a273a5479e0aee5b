/*
 * Summarizes how a batch is used: the total and weighing amounts, the palettes assigned to it, and
 * when the first and last assignments happened.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class BatchUsageInfo {

    [JsonPropertyName("utilisation")]
    public Decimal TotalAssignment { get; set; }

    [JsonPropertyName("pesees")]
    public Decimal WeighingAssignments { get; set; }

    [JsonPropertyName("palettes")]
    public IList<PaletteAssignment> Palettes { get; set; }

    /// <summary>
    /// Nullable, so a batch with no assignment can leave both timestamps null.
    /// </summary>
    [JsonPropertyName("premierePesee")]
    public DateTime? FirstAssignment { get; set; }

    [JsonPropertyName("dernierePesee")]
    public DateTime? LastAssignment { get; set; }

}
