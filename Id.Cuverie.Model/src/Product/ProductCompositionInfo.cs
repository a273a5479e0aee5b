using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données de composition
/// </summary>
public class ProductCompositionInfo
{
    /// <summary>
    /// Suivi de la composition
    /// Référence IDT_PRODUIT.SUIVI_COMPOSITION
    /// </summary>
    [JsonPropertyName("suivi")]
    public bool Trace { get; set; }

    /// <summary>
    /// Suivi OENO de la composition
    /// Référence IDT_PRODUIT.SUIVI_COMPOSITION_OENO
    /// </summary>
    [JsonPropertyName("suiviOeno")]
    public bool OenologicalTrace { get; set; }

    /// <summary>
    /// Volume calcul nomenclature 1
    /// Référence IDT_PRODUIT.VOLUME_CALCUL_NOMENCLATURE1
    /// </summary>
    [JsonPropertyName("volumeNomenclature1")]
    public decimal NomenclatureVolume1 { get; set; }

    /// <summary>
    /// Volume calcul nomenclature 2
    /// Référence IDT_PRODUIT.VOLUME_CALCUL_NOMENCLATURE2
    /// </summary>
    [JsonPropertyName("volumeNomenclature2")]
    public decimal NomenclatureVolume2 { get; set; }

    /// <summary>
    /// Volume calcul classique 1
    /// Référence IDT_PRODUIT.VOLUME_CALCUL_CLASSIQUE1
    /// </summary>
    [JsonPropertyName("volumeClassique1")]
    public decimal ClassicVolume1 { get; set; }

    /// <summary>
    /// Volume calcul classique 2
    /// Référence IDT_PRODUIT.VOLUME_CALCUL_CLASSIQUE2
    /// </summary>
    [JsonPropertyName("volumeClassique2")]
    public decimal ClassicVolume2 { get; set; }

    /// <summary>
    /// Volume calcul vendange 1
    /// Référence IDT_PRODUIT.VOLUME_CALCUL_VENDANGE_VALEUR1
    /// </summary>
    [JsonPropertyName("volumeVendange1")]
    public decimal HarvestVolume1 { get; set; }

    /// <summary>
    /// Volume calcul vendange 2
    /// Référence IDT_PRODUIT.VOLUME_CALCUL_VENDANGE_VALEUR2
    /// </summary>
    [JsonPropertyName("volumeVendange2")]
    public decimal HarvestVolume2 { get; set; }
}
