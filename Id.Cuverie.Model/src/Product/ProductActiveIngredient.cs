using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Matière active
/// </summary>
public class ProductActiveIngredient
{
    /// <summary>
    /// Code matière active 1
    /// Référence IDT_PRODUIT.CODE_MATIERE_ACTIVE1
    /// </summary>
    [JsonPropertyName("code1")]
    public string? Code1 { get; set; }

    /// <summary>
    /// Taux matière active 1
    /// Référence IDT_PRODUIT.TAUX_MATIERE1
    /// </summary>
    [JsonPropertyName("taux1")]
    public decimal Rate1 { get; set; }

    /// <summary>
    /// Code matière active 2
    /// Référence IDT_PRODUIT.CODE_MATIERE_ACTIVE2
    /// </summary>
    [JsonPropertyName("code2")]
    public string? Code2 { get; set; }

    /// <summary>
    /// Taux matière active 2
    /// Référence IDT_PRODUIT.TAUX_MATIERE2
    /// </summary>
    [JsonPropertyName("taux2")]
    public decimal Rate2 { get; set; }

    /// <summary>
    /// Code matière active 3
    /// Référence IDT_PRODUIT.CODE_MATIERE_ACTIVE3
    /// </summary>
    [JsonPropertyName("code3")]
    public string? Code3 { get; set; }

    /// <summary>
    /// Taux matière active 3
    /// Référence IDT_PRODUIT.TAUX_MATIERE3
    /// </summary>
    [JsonPropertyName("taux3")]
    public decimal Rate3 { get; set; }

}
