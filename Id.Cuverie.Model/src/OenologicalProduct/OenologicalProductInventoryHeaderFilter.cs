using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Filtres des inventaires produits oenologiques
/// </summary>
public class OenologicalProductInventoryHeaderFilter
{
    /// <summary>
    /// Type d'inventaire
    /// Reférence IDT_INVENTAIRE.TYPE
    /// </summary>
    [JsonPropertyName("type")]
    public string? Type { get; set; }

    /// <summary>
    /// Statut de l'inventaire
    /// Reférence IDT_INVENTAIRE.STATUT
    /// </summary>
    [JsonPropertyName("statut")]
    public string? Status { get; set; }

    /// <summary>
    /// Produits oenologiques actifs
    /// Reférence IDT_INVENTAIRE.ACTIF
    /// </summary>
    [JsonPropertyName("produitsActifs")]
    public bool? ActiveProducts { get; set; }

    /// <summary>
    /// Code du créateur de l'inventaire
    /// Reférence IDT_INVENTAIRE.CODE_UTILISATEUR_CREATION
    /// </summary>
    [JsonPropertyName("createur")]
    public string? Creator { get; set; }

    /// <summary>
    /// Code du réalisateur de l'inventaire
    /// Reférence IDT_INVENTAIRE.CODE_UTILISATEUR_REALISATION
    /// </summary>
    [JsonPropertyName("realisateur")]
    public string? Operator { get; set; }

}
