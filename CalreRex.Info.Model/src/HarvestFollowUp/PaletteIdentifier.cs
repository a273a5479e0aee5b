/*
 * Identifies a palette either by its own identifier or by an external code; either may be null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteIdentifier {

    [JsonPropertyName("ident")]
    public String? Identifier { get; set; }

    [JsonPropertyName("extCode")]
    public String? ExternalCode { get; set; }

}
