using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products
{
  /// <summary>Décrit un fractionnement associé à un produit.</summary>
  public class FractionInfo
  {
    /// <summary>Le code du fractionnement.</summary>
    [JsonPropertyName("code")]
    public string Code { get; set; }

    /// <summary>Le libellé du fractionnement.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Libellé réduit.</summary>
    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    /// <summary>La somme des volumes de type "En Hl" qui composent le fractionnement.</summary>
    [JsonPropertyName("totalHl")]
    [Id.Common.Serialization.JsonReadOnly]
    public double Total { get; set; }

    /// <summary>Active le fractionnement.</summary>
    [JsonPropertyName("actif")]
    [Id.Common.Serialization.JsonReadOnly]
    public bool ActiveData { get; set; }

    /// <summary>L'ordre d'affichage du fractionnement.</summary>
    [JsonPropertyName("ordre")]
    public uint Order { get; set; }

    /// <summary>Laisse des informations sur la création du fractionnement.</summary>
    [JsonPropertyName("traceCreation")]
    [Id.Common.Serialization.JsonReadOnly]
    public string CreationTrace { get; set; }

    /// <summary>Informations de traces sur la création/modification.</summary>
    [JsonPropertyName("traceModification")]
    [Id.Common.Serialization.JsonReadOnly]
    public string ModificationTrace { get; set; }

    /// <summary>La liste des valeurs de fractionnement associées.</summary>
    [JsonPropertyName("valeursFractionnement")]
    public IList<FractionValueInfo> FractionValues { get; set; }
  }
}
