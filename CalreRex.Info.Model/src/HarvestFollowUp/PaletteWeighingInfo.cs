/*
 * Extends the weighing header with the weighing's own identifier, the identifier of its action,
 * and whether this weighing is active.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteWeighingInfo : PaletteWeighingHeaderInfo {

    [JsonPropertyName("identifiant")]
    public String? Identifier { get; set; }

    [JsonPropertyName("identifiantAction")]
    public String? ActionIdentifier { get; set; }

    [JsonPropertyName("peseeActive")]
    public Boolean IsActive { get; set; }

}
