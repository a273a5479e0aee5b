/*
 * Wraps a CisternActivityFilterInfo under the JSON key "filter".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityFilterModel
{
    [JsonPropertyName("filter")]
    public CisternActivityFilterInfo filter { get; set; }
}
