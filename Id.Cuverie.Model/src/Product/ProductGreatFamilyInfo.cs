using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données d'une grande famille
/// </summary>
public class ProductGreatFamilyInfo
{
    /// <summary>
    /// Code de la grande famille
    /// Référence IDT_GRAND_FAMILLE.CODE
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    /// <summary>
    /// Designation de la grande famille
    /// Référence IDT_GRAND_FAMILLE.LIBELLE
    /// </summary>
    [JsonPropertyName("libelle")]
    public string? Label { get; set; }

    /// <summary>
    /// Indique si l'enregistrement est actif
    /// Référence IDT_GRAND_FAMILLE.ACTIVE
    /// </summary>
    [JsonPropertyName("active")]
    public bool ActiveData { get; set; }

    /// <summary>
    /// Type de produit
    /// Référence IDT_GRAND_FAMILLE.TYPE_PRODUIT
    /// </summary>
    [JsonPropertyName("typeProduit")]
    public string? ProductType { get; set; }

    /// <summary>
    /// Suivi de composition
    /// Référence IDT_GRAND_FAMILLE.SUIVI_COMPOSITION
    /// </summary>
    [JsonPropertyName("suiviComposition")]
    public string? CompositionTracked { get; set; }

    /// <summary>
    /// Ordre
    /// Référence IDT_GRAND_FAMILLE.ORDRE
    /// </summary>
    [JsonPropertyName("ordre")]
    public string? Order { get; set; }

    /// <summary>
    /// Tableau OENO assemblage
    /// Référence IDT_GRAND_FAMILLE.TABLEAU_ASSEMBLAGE
    /// </summary>
    [JsonPropertyName("tableauAssemblage")]
    public bool AssemblyArray { get; set; }

    /// <summary>
    /// Tableau OENO dégustation
    /// Référence IDT_GRAND_FAMILLE.TABLEAU_DEGUSTATION
    /// </summary>
    [JsonPropertyName("tableauDegustation")]
    public bool TastingArray { get; set; }
}
