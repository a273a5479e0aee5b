/*
 * Request body that associates one palette with several batches, each batch key mapped to a
 * decimal quantity.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class AddAssociationModel {

    [JsonPropertyName("identifiantPalette")]
    public String? PaletteIdentifier { get; set; }

    [JsonPropertyName("lots")]
    public IDictionary<String, Decimal>? Batches { get; set; }

    /// <summary>
    /// Defaults to false when the JSON omits remplacer.
    /// </summary>
    [JsonPropertyName("remplacer")]
    public Boolean Overwrite { get; set; }

}
