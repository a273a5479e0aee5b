/*
 * Event filter by type, a nullable active flag, and lists of categories to include and to exclude.
 * Each is left null when absent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternEventFilterInfo
{
    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("actif")]
    public bool? Actif { get; set; }

    [JsonPropertyName("categories")]
    public IList<string> Categories { get; set; }

    [JsonPropertyName("categoriesExclues")]
    public IList<string> CategoriesExclues { get; set; }
}
