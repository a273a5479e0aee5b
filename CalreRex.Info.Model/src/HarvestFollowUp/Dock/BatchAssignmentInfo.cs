/*
 * Describes one batch on a dock line: its number, its decimal capacity and how much of it is used,
 * detailed in BatchUsageInfo.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class BatchAssignmentInfo {

    [JsonPropertyName("numeroLot")]
    public String BatchNumber { get; set; }

    [JsonPropertyName("capaciteLot")]
    public Decimal BatchCapacity { get; set; }

    [JsonPropertyName("utilisation")]
    public BatchUsageInfo Usage { get; set; }

}
