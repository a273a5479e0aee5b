/*
 * Filter criteria for cistern activities, all strings. System.Text.Json leaves any omitted
 * property null.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityFilterInfo
{
    [JsonPropertyName("codeChauffeur")]
    public string CodeChauffeur { get; set; }

    [JsonPropertyName("codeCiterne")]
    public string CodeCiterne { get; set; }

    [JsonPropertyName("codeTiers")]
    public string CodeTiers { get; set; }

    [JsonPropertyName("codePlan")]
    public string CodePlan { get; set; }

    [JsonPropertyName("codeEvent")]
    public string CodeEvent { get; set; }

    /// <summary>
    /// Start and end dates stay raw strings, and this type neither parses nor checks their format.
    /// </summary>
    [JsonPropertyName("dateDebut")]
    public string DateDebut { get; set; }

    [JsonPropertyName("dateFin")]
    public string DateFin { get; set; }
}
