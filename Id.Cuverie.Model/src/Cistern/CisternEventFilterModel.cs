/*
 * Wraps a CisternEventFilterInfo under the JSON key "filter".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternEventFilterModel
{
    [JsonPropertyName("filter")]
    public CisternEventFilterInfo filter { get; set; }
}
