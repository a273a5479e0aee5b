/*
 * Holds a single WithDetails flag under the key "details", false when omitted.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

public class OenologicalProductInventoryHeaderOptions
{
    [JsonPropertyName("details")]
    public bool WithDetails { get; set; }
}
