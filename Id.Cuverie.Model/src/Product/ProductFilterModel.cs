using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Modèle d'un filtre des produits pour une recherche de produits
/// </summary>
public class ProductFilterModel
{
    /// <summary>
    /// Filtre appliqué à la recherche des produits
    /// </summary>
    [JsonPropertyName("filter")]
    public ProductFilter? Filter { get; set; }
}
