using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données de mixtion
/// </summary>
public class ProductMicturitionInfo
{
    /// <summary>
    /// Code catégorie. C'est le code catégorie pour les produits d'apports intervenant dans la mixtion.
    /// Référence IDT_PRODUIT.CODE_CATEGORIE
    /// </summary>
    [JsonPropertyName("categorie")]
    public string? Category { get; set; }
}
