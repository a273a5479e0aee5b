/*
 * One palette assigned to a batch, with the decimal quantity assigned and a nullable association
 * timestamp.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class PaletteAssignment {

    [JsonPropertyName("paletteId")]
    public String PaletteIdentifier { get; set; }

    [JsonPropertyName("quantite")]
    public Decimal Quantity { get; set; }

    [JsonPropertyName("dateHeureAssociation")]
    public DateTime? Assignment { get; set; }

}
