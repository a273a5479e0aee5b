/*
 * Status of one dock line in a center for a year: its number, its name, its decimal capacity and
 * the batches assigned to it.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class DockLineStatusInfo {

    [JsonPropertyName("annee")]
    public String? Year { get; set; }

    [JsonPropertyName("centre")]
    public String? Center { get; set; }

    /// <summary>
    /// UInt16, so line numbers range from 0 to 65535.
    /// </summary>
    [JsonPropertyName("numeroLigne")]
    public UInt16 DockLineNumber { get; set; }

    [JsonPropertyName("nomLigne")]
    public String? DockLineName { get; set; }

    [JsonPropertyName("capacite")]
    public Decimal Capacity { get; set; }

    [JsonPropertyName("lots")]
    public IList<BatchAssignmentInfo> Batches { get; set; }

}
