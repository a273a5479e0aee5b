/*
 * Single nullable active flag sent as "actif", left null when the JSON omits it.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Common;

public class GenericFilterInfo
{
    [JsonPropertyName("actif")]
    public bool? ActiveData { get; set; }
}
