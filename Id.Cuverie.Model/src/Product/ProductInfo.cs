using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données d'un produit
/// </summary>
public class ProductInfo
{
    /// <summary>
    /// Code du produit
    /// Référence IDT_PRODUIT.CODE
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    /// <summary>
    /// Libellé du produit
    /// Référence IDT_PRODUIT.LIBELLE
    /// </summary>
    [JsonPropertyName("libelle")]
    public string? Label { get; set; }

    /// <summary>
    /// Libellé sur le planchot
    /// Référence IDT_PRODUIT.LIBPLANCHOT
    /// </summary>
    [JsonPropertyName("planchot")]
    public string? PlankLabel { get; set; }

    /// <summary>
    /// Code de la famille
    /// Référence IDT_PRODUIT.CODE_FAMILLE
    /// </summary>
    [JsonPropertyName("famille")]
    public string? Family { get; set; }

    /// <summary>
    /// Code du type du produit
    /// Référence IDT_PRODUIT.TYPE_PRODUIT
    /// </summary>
    [JsonPropertyName("type")]
    public string? Type { get; set; }

    /// <summary>
    /// Code année. Au format YYYY, si famille avec suivi millésime
    /// Référence IDT_PRODUIT.CODE_ANNEE
    /// </summary>
    [JsonPropertyName("annee")]
    public string? Year { get; set; }

    /// <summary>
    /// Code couleur du produit, si famille avec gestion couleur
    /// Référence IDT_PRODUIT.CODE_COULEUR
    /// </summary>
    [JsonPropertyName("couleur")]
    public string? Color { get; set; }

    /// <summary>
    /// Code revendication, si famille avec gestion revendication
    /// Référence IDT_PRODUIT.CODE_REVENDICATION
    /// </summary>
    [JsonPropertyName("revendication")]
    public string? Claim { get; set; }

    /// <summary>
    /// Code origine, si famille avec gestion origine
    /// Référence IDT_PRODUIT.CODE_ORIGINE
    /// </summary>
    [JsonPropertyName("origine")]
    public string? Origin { get; set; }

    /// <summary>
    /// Données d'un produit oenologique
    /// </summary>
    [JsonPropertyName("donneesPo")]
    public OenoProductInfo? OenoProductData { get; set; }

    /// <summary>
    /// Indique si le produit oenologique type base peut avoir plusieurs lots
    /// Référence IDT_PRODUIT.GESTION_INVENTAIRE
    /// </summary>
    [JsonPropertyName("saisieLot")]
    public bool BatchInput { get; set; }

    /// <summary>
    /// Le produit peut être fabriqué (true) ou non (false). Pour les vins nouveaux, eaux
    /// de vie, distillat, vaporisation et pur cognac.
    /// Référence IDT_PRODUIT.FABRIQUE
    /// </summary>
    [JsonPropertyName("fabrique")]
    public bool Made { get; set; }

    /// <summary>
    /// Date limite d'utilisation
    /// Référence IDT_PRODUIT.GESTION_DLU
    /// </summary>
    [JsonPropertyName("gestionDlu")]
    public bool HandleExpirationDate { get; set; }

    /// <summary>
    /// Produit de type nettoyage
    /// Référence IDT_PRODUIT.GESTION_NETTOYAGE
    /// </summary>
    [JsonPropertyName("nettoyage")]
    public bool CleaningProduct { get; set; }

    /// <summary>
    /// Paramètres du produit
    /// </summary>
    [JsonPropertyName("parametres")]
    public ParameterProductInfo? Parameters { get; set; }

    /// <summary>
    /// Cahier des charges
    /// Référence IDT_PRODUIT.CAHIER_DES_CHARGES
    /// </summary>
    [JsonPropertyName("cahierCharge")]
    public string? Specifications { get; set; }

    /// <summary>
    /// Identifiant du cahier des charges
    /// Référence IDT_PRODUIT.CODE_CAHIER_DES_CHARGES
    /// </summary>
    [JsonPropertyName("idtCahierCharge")]
    public string? SpecificationsIdentifier { get; set; }

    /// <summary>
    /// Code marque
    /// Référence IDT_PRODUIT.CODE_MARQUE
    /// </summary>
    [JsonPropertyName("marque")]
    public string? Brand { get; set; }

    /// <summary>
    /// Code stade
    /// Référence IDT_PRODUIT.CODE_STADE
    /// </summary>
    [JsonPropertyName("stade")]
    public string? Stage { get; set; }

    /// <summary>
    /// Code famille cru
    /// Référence IDT_PRODUIT.CODE_FAMILLE_CRU
    /// </summary>
    [JsonPropertyName("familleCru")]
    public string? VineyardFamily { get; set; }

    /// <summary>
    /// Code cru
    /// Référence IDT_PRODUIT.CODE_CRU
    /// </summary>
    [JsonPropertyName("cru")]
    public string? Vineyard { get; set; }

    /// <summary>
    /// Code cepage
    /// Référence IDT_PRODUIT.CODE_CEPAGE
    /// </summary>
    [JsonPropertyName("cepage")]
    public string? GrapeVariety { get; set; }

    /// <summary>
    /// Code couleur du cepage
    /// Référence IDT_PRODUIT.CODE_COULEUR_CEPAGE
    /// </summary>
    [JsonPropertyName("couleurCepage")]
    public string? GrapeVarietyColor { get; set; }

    /// <summary>
    /// Code type de fraction
    /// Référence IDT_PRODUIT.CODE_TYPEFRACTION
    /// </summary>
    [JsonPropertyName("typeFraction")]
    public string? FractionType { get; set; }


    /// <summary>
    /// Code type de produit raisin
    /// Référence IDT_PRODUIT.CODE_TYPEPRODUIT_RAISIN
    /// </summary>
    [JsonPropertyName("typeProduitRaisin")]
    public string? GrapeProductType { get; set; }

    /// <summary>
    /// Code société.
    /// Référence IDT_PRODUIT.CODE_SOCIETE
    /// </summary>
    [JsonPropertyName("societe")]
    public string? Company { get; set; }

    /// <summary>
    /// Date de création du produit
    /// Référence IDT_PRODUIT.DATE_CREATION
    /// </summary>
    [JsonPropertyName("dateCreation")]
    public DateTime? CreationDate { get; set; }

    /// <summary>
    /// Composition du produit
    /// </summary>
    [JsonPropertyName("composition")]
    public ProductCompositionInfo? Composition { get; set; }

    /// <summary>
    /// Couleur de repère utilisée dans d'autres formulaires
    /// Référence IDT_PRODUIT.CODE_COULEUR_PLAN
    /// </summary>
    [JsonPropertyName("couleurPlan")]
    public long PlanColor { get; set; }

    /// <summary>
    /// Volume pour archivage
    /// Référence IDT_PRODUIT.VOLUME_ARCHIVE
    /// </summary>
    [JsonPropertyName("volumeArchive")]
    public decimal ArchiveVolume { get; set; }

    /// <summary>
    /// Article régie
    /// Référence IDT_PRODUIT.CODE_ARTICLE_REGIE
    /// </summary>
    [JsonPropertyName("articleRegie")]
    public string? AdminArticle { get; set; }

    /// <summary>
    /// Code regroupement assemblage
    /// Référence IDT_PRODUIT.REGROUPEMENT_ASSEMBLAGE
    /// </summary>
    [JsonPropertyName("regroupementAssemblage")]
    public string? BlendingGroupin { get; set; }

    /// <summary>
    /// Prix moyen en hectolitre
    /// Référence IDT_PRODUIT.PRIXMOY_HL
    /// </summary>
    [JsonPropertyName("prixMoyenHl")]
    public string? AveragePriceHl { get; set; }

    /// <summary>
    /// Données de dégustation
    /// </summary>
    [JsonPropertyName("degustation")]
    public ProductDegustationInfo? Tasting { get; set; }

    /// <summary>
    /// Commentaires de vinification
    /// Référence IDT_PRODUIT.COMMENTAIRES_VINIF
    /// </summary>
    [JsonPropertyName("commentairesVinif")]
    public string? WinemakingComments { get; set; }

    /// <summary>
    /// Données de mixtion
    /// </summary>
    [JsonPropertyName("mixtion")]
    public ProductMicturitionInfo? Mixing { get; set; }

    /// <summary>
    /// Données de fermentation
    /// </summary>
    [JsonPropertyName("ferment")]
    public ProductFermentInfo? Ferment { get; set; }

    /// <summary>
    /// Part du pressurage
    /// Référence IDT_PRODUIT.CHAMPS_PERSONNALISES_PRESSURAGE
    /// </summary>
    [JsonPropertyName("partPressurage")]
    public string? PressuringCustomData { get; set; }

    /// <summary>
    /// Concentration en gramme par litre
    /// Référence IDT_PRODUIT.CONCENTRATION
    /// </summary>
    [JsonPropertyName("concentration")]
    public decimal Concentration { get; set; }

    /// <summary>
    /// Données de matière active
    /// </summary>
    [JsonPropertyName("matiereActive")]
    public ProductActiveIngredient? ActiveIngredient { get; set; }

    /// <summary>
    /// Destockage manuel par défaut
    /// Référence IDT_PRODUIT.DESTOCKAGE_MANUEL_DEFAUT
    /// </summary>
    [JsonPropertyName("destockageManuel")]
    public bool ManualDestocking { get; set; }

    /// <summary>
    /// Taux de seuil de détection
    /// Référence IDT_PRODUIT.SEUIL_DETECTION
    /// </summary>
    [JsonPropertyName("seuilDetection")]
    public decimal DetectionThreshold { get; set; }

    /// <summary>
    /// Code liste ingrédient
    /// Référence IDT_PRODUIT.CODE_LISTE_INGREDIENT
    /// </summary>
    [JsonPropertyName("ingredient")]
    public string? Ingredient { get; set; }

    /// <summary>
    /// Data active. Indique que la donnée est active
    /// Référence IDT_PRODUIT.ACTIF
    /// </summary>
    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }
}
