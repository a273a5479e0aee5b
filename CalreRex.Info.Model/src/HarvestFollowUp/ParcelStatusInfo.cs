/*
 * Adds an identifier to the parcel status header fields.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class ParcelStatusInfo : ParcelStatusHeaderInfo {

    [JsonPropertyName("identifiant")]
    public String? Identifier { get; set; }

}
