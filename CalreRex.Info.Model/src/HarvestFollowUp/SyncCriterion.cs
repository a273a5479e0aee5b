/*
 * Criteria recorded for one palette, which is identified by its identifier or its external code,
 * with the time they were recorded.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class SyncCriterion {

    [JsonPropertyName("ident")]
    public PaletteIdentifier Identifiant { get; set; }

    [JsonPropertyName("criteres")]
    public IList<PaletteCriterionInfo> Criteria { get; set; }

    [JsonPropertyName("horodatage")]
    public DateTime Timestamp { get; set; }

}
