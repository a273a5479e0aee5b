using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Données contenant le filtre d'un inventaire des produits oenologiques
/// </summary>
public class OenologicalProductInventoryDetailFilter
{
    /// <summary>
    /// Numéro de l'inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.NUM
    /// </summary>
    [JsonPropertyName("numero")]
    public string? InventoryNumber { get; set; }

    /// <summary>
    /// Code du site
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_SITE
    /// </summary>
    [JsonPropertyName("codeSite")]
    public string? Site { get; set; }

    /// <summary>
    /// Code du lieu
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_LIEU
    /// </summary>
    [JsonPropertyName("codeLieu")]
    public string? Location { get; set; }

    /// <summary>
    /// Produits oenologiques actifs
    /// </summary>
    [JsonPropertyName("produitsActifs")]
    public bool? ActiveProducts { get; set; }

    /// <summary>
    /// Lignes contrôlées par l'inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.VALIDE
    /// </summary>
    [JsonPropertyName("valide")]
    public bool Valid { get; set; }

}
