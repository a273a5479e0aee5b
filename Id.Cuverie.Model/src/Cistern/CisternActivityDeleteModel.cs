/*
 * Carries only a CisternActivityKeyInfo, serialized under the JSON key "key".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityDeleteModel
{
    [JsonPropertyName("key")]
    public CisternActivityKeyInfo key { get; set; }
}
