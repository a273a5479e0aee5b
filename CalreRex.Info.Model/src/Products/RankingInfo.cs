using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Products
{
  /// <summary>Décrit un classement de produit viticole.</summary>
  public class RankingInfo
  {
    /// <summary>Le code du classement.</summary>
    [JsonPropertyName("code")]
    public string Code { get; set; }

    /// <summary>Le libellé du classement.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Libellé réduit.</summary>
    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    /// <summary>Le classement permet le dépassement.</summary>
    [JsonPropertyName("depassement")]
    public bool Exceeding { get; set; }

    /// <summary>Le classement.</summary>
    [JsonPropertyName("classement")]
    public string Classifying { get; set; }

    /// <summary>Le type de classement.</summary>
    [JsonPropertyName("typeClassement")]
    public string ClassifyingType { get; set; }

    /// <summary>Le regroupement du classement.</summary>
    [JsonPropertyName("classementRegroupement")]
    public string RankingGrouping { get; set; }

    /// <summary>Active le classement de produit viticole.</summary>
    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }

    /// <summary>L'ordre d'affichage du classement de produit viticole.</summary>
    [JsonPropertyName("ordre")]
    public uint Order { get; set; }

    /// <summary>Laisse des informations sur la création du classement de produit viticole.</summary>
    [JsonReadOnly]
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }

    /// <summary>Informations de traces sur la création/modification.</summary>
    [JsonReadOnly]
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
  }
}
