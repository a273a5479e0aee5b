using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données de fermentation
/// </summary>
public class ProductFermentInfo
{
    /// <summary>
    /// Code catégorie. Ce code détermine s'il s'agit d'un produit "Ferment" ou "Non ferment", "Sulfitation"
    /// ou "Non sulfitation"
    /// Référence IDT_PRODUIT.CODE_CATEGORIE
    /// </summary>
    [JsonPropertyName("categorie")]
    public string? Category { get; set; }
}
