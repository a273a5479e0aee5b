/*
 * Holds a prospect record for JSON exchange. Its JSON keys are PascalCase, unlike the camelCase
 * keys of the other entities, and each is used exactly as written in its attribute.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class ProspectInfo
{
    [JsonPropertyName("CodeEntite")]
    public string EntityCode { get; set; }
    [JsonPropertyName("Libelle")]
    public string Label { get; set; }
    [JsonPropertyName("NumeroCivc")]
    public string CivcNumber { get; set; }
    [JsonPropertyName("Tva")]
    public string VatInfo { get; set; }
    [JsonPropertyName("Siret")]
    public string Siret { get; set; }
    [JsonPropertyName("Evv")]
    public string Evv { get; set; }
    [JsonPropertyName("CommuneDeclaration")]
    public string DeclarationTown { get; set; }
}
