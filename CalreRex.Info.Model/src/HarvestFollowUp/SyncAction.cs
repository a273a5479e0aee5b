/*
 * Pairs one palette action with the list of palettes it targets.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class SyncAction {

    [JsonPropertyName("idents")]
    public IList<PaletteIdentifier> Identifiers { get; set; }

    [JsonPropertyName("action")]
    public PaletteActionInfo Action { get; set; }

}
