using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products
{
  /// <summary>Décrit une famille de produit viticole.</summary>
  public class ProductFamilyInfo
  {
    /// <summary>Le code de la famille de produit viticole.</summary>
    [JsonPropertyName("code")]
    public string Code { get; set; }

    /// <summary>Le libellé de la famille de produit viticole.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Libellé réduit.</summary>
    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    /// <summary>Le rendement de la famille de produit viticole.</summary>
    [JsonPropertyName("rendement")]
    [Id.Common.Serialization.JsonReadOnly]
    public string Productivity { get; set; }

    /// <summary>Active la famille de produit viticole.</summary>
    [JsonPropertyName("actif")]
    [Id.Common.Serialization.JsonReadOnly]
    public bool ActiveData { get; set; }

    /// <summary>L'ordre d'affichage de la famille de produit viticole.</summary>
    [JsonPropertyName("ordre")]
    public uint Order { get; set; }

    /// <summary>Laisse des informations sur la création de la famille de produit viticole.</summary>
    [JsonPropertyName("traceCreation")]
    [Id.Common.Serialization.JsonReadOnly]
    public string CreationTrace { get; set; }

    /// <summary>Informations de traces sur la création/modification.</summary>
    [JsonPropertyName("traceModification")]
    [Id.Common.Serialization.JsonReadOnly]
    public string ModificationTrace { get; set; }
  }
}
