/*
 * Set of palette changes sent for synchronization: created and modified palettes, identifiers to
 * delete, actions on groups of palettes, and criteria per palette.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PalettesSyncInfo {

    [JsonPropertyName("creation")]
    public IList<PaletteSync> Creations { get; set; }

    [JsonPropertyName("modification")]
    public IList<PaletteSync> Modifications { get; set; }

    [JsonPropertyName("suppressions")]
    public IList<String?> Deletions { get; set; }

    [JsonPropertyName("actions")]
    public IList<SyncAction> Actions { get; set; }

    [JsonPropertyName("criteres")]
    public IList<SyncCriterion> Criteria { get; set; }

}
