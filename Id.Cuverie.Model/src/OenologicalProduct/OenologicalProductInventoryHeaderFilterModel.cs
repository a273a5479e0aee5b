using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Modèle des filtres d'un inventaire des produits oenologiques
/// </summary>
public class OenologicalProductInventoryHeaderFilterModel
{
    /// <summary>
    /// Filtre
    /// </summary>
    [JsonPropertyName("filter")]
    public OenologicalProductInventoryHeaderFilter? Filter { get; set; }

    /// <summary>
    /// Options
    /// </summary>
    [JsonPropertyName("options")]
    public OenologicalProductInventoryHeaderOptions? Options { get; set; }
}
