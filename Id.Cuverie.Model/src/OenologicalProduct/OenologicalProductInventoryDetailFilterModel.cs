using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Modèle pour les données de filtre d'un inventaire des produits oenologiques
/// </summary>
public class OenologicalProductInventoryDetailFilterModel
{
    /// <summary>
    /// Filtre
    /// </summary>
    [JsonPropertyName("filter")]
    public OenologicalProductInventoryDetailFilter? Filter { get; set; }
}
