using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Données d'un filtre pour les produits oenologiques
/// </summary>
public class OenologicalProductFilters
{
    /// <summary>
    /// Numéro du lot
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.IDT_NUMERO_LOT
    /// </summary>
    [JsonPropertyName("numeroLot")]
    public string? BatchNumber { get; set; }

    /// <summary>
    /// Code du fournisseur
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.CODE_TIERS
    /// </summary>
    [JsonPropertyName("codeFournisseur")]
    public string? Vendor { get; set; }

    /// <summary>
    /// Code ou libellé de produit
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.CODE_PRODUIT
    /// </summary>
    [JsonPropertyName("codeProduit")]
    public string? Product { get; set; }

    /// <summary>
    /// Indique si le produit est actif ou inactif
    /// </summary>
    [JsonPropertyName("actif")]
    public bool? ActiveData { get; set; }
}
