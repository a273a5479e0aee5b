using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Données d'un filtre pour les produits oenologiques
/// </summary>
public class OenologicalProductFilterModel
{
    /// <summary>
    /// Donnée de filtre pour les produits oenologiques
    /// </summary>
    [JsonPropertyName("filter")]
    public OenologicalProductFilters? Filter { get; set; }

    /// <summary>
    /// Retourne les quantités des produits en fonction du mode de gestion :
    /// mode unitaire : quantité par produit en unité de stockage
    /// mode lot :
    ///     mode global : total des quantités de tous les lots
    ///     mode détaillé : quantité par lot
    /// </summary>
    [JsonPropertyName("quantities")]
    public bool Quantities { get; set; }
}
