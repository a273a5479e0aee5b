using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Attestation;

/// <summary>
/// Attestation existante : tiers et année.
/// </summary>
public class AttestationDocumentInfo
{
    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    [JsonPropertyName("annee")]
    public string Year { get; set; }
}
