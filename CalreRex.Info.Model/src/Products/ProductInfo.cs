using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products
{
  /// <summary>Décrit un produit en informations complètes.</summary>
  public class ProductInfo
  {
    /// <summary>Le code du produit.</summary>
    [JsonPropertyName("code")]
    public string Code { get; set; }

    /// <summary>Le libellé du produit.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Libellé réduit.</summary>
    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    /// <summary>Le code de la famille de produit viticole associé.</summary>
    [JsonPropertyName("famille")]
    public string Family { get; set; }

    /// <summary>Le type de produit.</summary>
    [JsonPropertyName("typeProduit")]
    public ProductType ProductType { get; set; }

    /// <summary>Le code de rendement du produit.</summary>
    [JsonPropertyName("codeRendement")]
    public string Productivity { get; set; }

    /// <summary>La couleur du produit.</summary>
    [JsonPropertyName("couleur")]
    public ProductColor Color { get; set; }

    /// <summary>Le type de revendication du produit.</summary>
    [JsonPropertyName("typeRevendication")]
    public ClaimType ClaimType { get; set; }

    /// <summary>Le libellé de la dénomination du produit.</summary>
    [JsonPropertyName("libelleDenomination")]
    public string DenominationLabel { get; set; }

    /// <summary>Le libellé réduit de la dénomination du produit.</summary>
    [JsonPropertyName("libelleDenominationCourt")]
    public string ShortDenominationLabel { get; set; }

    /// <summary>Pourcentage minimum du produit.</summary>
    [JsonPropertyName("pourcentageMin")]
    public ushort MinimumPercentage { get; set; }

    /// <summary>Pourcentage maximum du produit.</summary>
    [JsonPropertyName("pourcentageMax")]
    public ushort MaximumPercentage { get; set; }

    /// <summary>Le blocage de la revendication sur le produit.</summary>
    [JsonPropertyName("revendicationBloque")]
    public bool LockedClaim { get; set; }

    /// <summary>Le produit est revendiqué.</summary>
    [JsonPropertyName("revendique")]
    public bool IsClaimed { get; set; }

    /// <summary>Le fractionnement par défaut du produit.</summary>
    [JsonPropertyName("fractionDefaut")]
    public string DefaultFraction { get; set; }

    /// <summary>Active le produit.</summary>
    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }

    /// <summary>L'ordre d'affichage du produit.</summary>
    [JsonPropertyName("ordre")]
    public uint Order { get; set; }

    /// <summary>Laisse des informations sur la création du produit.</summary>
    [JsonPropertyName("traceCreation")]
    [Id.Common.Serialization.JsonReadOnly]
    public string CreationTrace { get; set; }

    /// <summary>Informations de traces sur la création/modification.</summary>
    [JsonPropertyName("traceModification")]
    [Id.Common.Serialization.JsonReadOnly]
    public string ModificationTrace { get; set; }

    /// <summary>Les informations annuelles du produit.</summary>
    [JsonPropertyName("donneesAnnuelles")]
    public IDictionary<string, ProductYearlyInformations> YearlySettings { get; set; }

    /// <summary>Les informations annuelles sur les centres associés au produit.</summary>
    [JsonPropertyName("donneesAnnuellesCentre")]
    public IDictionary<string, IList<ProductYearlyCenterInformations>> YearlyCenterSettings { get; set; }
  }
}
