/*
 * Request body wrapping one set of palette synchronization changes.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class SyncPalettesModel {

    [JsonPropertyName("sync")]
    public PalettesSyncInfo SyncInfos { get; set; }

}
