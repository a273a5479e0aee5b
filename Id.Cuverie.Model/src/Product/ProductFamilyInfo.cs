using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Contient les données d'une famille de produit
/// </summary>
public class ProductFamilyInfo
{
    /// <summary>
    /// Code de la famille
    /// Référence IDT_FAMILLE.CODE
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    /// <summary>
    /// Designation de la famille
    /// Référence IDT_FAMILLE.LIBELLE
    /// </summary>
    [JsonPropertyName("libelle")]
    public string? Label { get; set; }

    /// <summary>
    /// Indique si l'enregistrement est actif
    /// Référence IDT_FAMILLE.ACTIVE
    /// </summary>
    [JsonPropertyName("active")]
    public bool ActiveData { get; set; }

    /// <summary>
    /// Type de produit
    /// Référence IDT_FAMILLE.TYPE_PRODUIT
    /// </summary>
    [JsonPropertyName("typeProduit")]
    public string? ProductType { get; set; }

    /// <summary>
    /// Compteur de produits
    /// Référence IDT_FAMILLE.COMPTEUR_PRODUITS
    /// </summary>
    [JsonPropertyName("compteurProduits")]
    public int ProductCounter { get; set; }

    /// <summary>
    /// Couleur utilisée dans les autres formulaires
    /// Référence IDT_FAMILLE.COULEUR_PLAN
    /// </summary>
    [JsonPropertyName("couleurPlan")]
    public int PlanColour { get; set; }

    /// <summary>
    /// Code de la grande famille
    /// Référence IDT_FAMILLE.CODE_GRANDE_FAMILLE
    /// </summary>
    [JsonPropertyName("codeGrandeFamille")]
    public string? ProductGreatFamilyCode { get; set; }

    /// <summary>
    /// Couleur (gamme des familles)
    /// Référence IDT_FAMILLE.COULEUR_PRODUIT
    /// </summary>
    [JsonPropertyName("couleurProduit")]
    public string? ProductColour { get; set; }

    /// <summary>
    /// Famille concernée par un suivi de composition
    /// Référence IDT_FAMILLE.SUIVI_COMPOSITION
    /// </summary>
    [JsonPropertyName("suiviComposition")]
    public bool CompositionTracking { get; set; }

    /// <summary>
    /// Gestion de couleur pour chaque produit de la famille
    /// Référence IDT_FAMILLE.GESTION_COULEUR
    /// </summary>
    [JsonPropertyName("gestionCouleur")]
    public bool ColourManaging { get; set; }

    /// <summary>
    /// Gestion de l'année pour chaque produit de la famille
    /// Référence IDT_FAMILLE.GESTION_ANNEE
    /// </summary>
    [JsonPropertyName("gestionAnnee")]
    public bool YearManaging { get; set; }

    /// <summary>
    /// Gestion de la revendication pour chaque produit de la famille
    /// Référence IDT_FAMILLE.GESTION_REVENDICATION
    /// </summary>
    [JsonPropertyName("gestionRevendication")]
    public bool ClaimingManaging { get; set; }

    /// <summary>
    /// Cahier des charges
    /// Référence IDT_FAMILLE.CAHIER_DES_CHARGES
    /// </summary>
    [JsonPropertyName("cahierDesCharges")]
    public string? Specification { get; set; }

    /// <summary>
    /// Code regroupement de l'assemblage
    /// Référence IDT_FAMILLE.CODE_REGROUPEMENT_ASSEMBLAGE
    /// </summary>
    [JsonPropertyName("codeRegroupementAssemblage")]
    public string? AssemblyRegroupingCode { get; set; }

    /// <summary>
    /// Ordre
    /// Référence IDT_FAMILLE.ORDRE
    /// </summary>
    [JsonPropertyName("ordre")]
    public string? Order { get; set; }
}
