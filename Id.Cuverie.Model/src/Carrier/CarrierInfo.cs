/*
 * Carrier record serialized with only the "code" and "libelle" fields.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Carrier;

public class CarrierInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("libelle")]
    public string Libelle { get; set; }
}
