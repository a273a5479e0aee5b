/*
 * Holds one company record for JSON exchange, mapping each property to its JSON key.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class CompanyInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }
    [JsonPropertyName("libelle")]
    public string Label { get; set; }
    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }
    [JsonPropertyName("codeExterne")] 
    public string ExterneCode { get; set; }
    /// <summary>
    /// ActiveData and Order are non-nullable here, unlike in the other entities, so an absent key
    /// reads as false or 0 and a JSON null fails to deserialize.
    /// </summary>
    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }
    [JsonPropertyName("ordre")]
    public long Order { get; set; }
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
}
