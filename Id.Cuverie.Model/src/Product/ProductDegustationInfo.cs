using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données de dégustation
/// </summary>
public class ProductDegustationInfo
{
    /// <summary>
    /// Observation 1
    /// Référence IDT_PRODUIT.OBSERVATION1
    /// </summary>
    [JsonPropertyName("observation1")]
    public string? Observation1 { get; set; }

    /// <summary>
    /// Observation 2
    /// Référence IDT_PRODUIT.OBSERVATION2
    /// </summary>
    [JsonPropertyName("observation2")]
    public string? Observation2 { get; set; }

    /// <summary>
    /// Echelle de notation
    /// Référence IDT_PRODUIT.ECHELLE
    /// </summary>
    [JsonPropertyName("echelle")]
    public decimal Scale { get; set; }

}
