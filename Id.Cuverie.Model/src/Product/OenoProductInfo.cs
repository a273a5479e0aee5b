using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données d'un produit oenologique
/// </summary>
public class OenoProductInfo
{
    /// <summary>
    /// Unité
    /// Référence IDT_PRODUIT.CODE_UNITE
    /// </summary>
    [JsonPropertyName("unite")]
    public string? Unit { get; set; }

    /// <summary>
    /// Le produit est un base (true) ou un pied de cuve (false)
    /// Référence IDT_PRODUIT.BASE
    /// </summary>
    [JsonPropertyName("base")]
    public bool BaseProduct { get; set; }

    /// <summary>
    /// Unité de stockage
    /// Référence IDT_PRODUIT.CODE_UNITE_STOCKAGE
    /// </summary>
    [JsonPropertyName("uniteStockage")]
    public string? StorageUnit { get; set; }

    /// <summary>
    /// Coefficient de conversion
    /// Référence IDT_PRODUIT.COEFFICIENT_CONVERSION
    /// </summary>
    [JsonPropertyName("coefficientConversion")]
    public decimal Coefficient { get; set; }

    /// <summary>
    /// Seuil d'alerte
    /// Référence IDT_PRODUIT.SEUIL_ALERTE
    /// </summary>
    [JsonPropertyName("seuilAlerte")]
    public decimal AlertThreshold { get; set; }

    /// <summary>
    /// Indique la saisie des quantités non obligatoire
    /// Référence IDT_PRODUIT.SANS_QUANTITE
    /// </summary>
    [JsonPropertyName("sansQuantite")]
    public bool WithoutQuantity { get; set; }

    /// <summary>
    /// Numéro du lot imposé à la création d'un mouvement
    /// Référence IDT_PRODUIT.NUMERO_LOT
    /// </summary>
    [JsonPropertyName("numeroLot")]
    public string? BatchNumber { get; set; }

}
