/*
 * Wraps a CisternFilterInfo under the JSON key "filter".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternFilterModel
{
    [JsonPropertyName("filter")]
    public CisternFilterInfo filter { get; set; }
}
