using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products;

/// <summary>Décrit un type de fractionnement.</summary>
public class FractionTypeInfo
{
  /// <summary>Le code du type de fractionnement.</summary>
  [JsonPropertyName("code")]
  public string Code { get; set; }

  /// <summary>Le libellé du type de fractionnement.</summary>
  [JsonPropertyName("libelle")]
  public string Label { get; set; }

  /// <summary>Libellé réduit.</summary>
  [JsonPropertyName("libelleReduit")]
  public string ShortLabel { get; set; }

  /// <summary>Le genre du type de fractionnement.</summary>
  [JsonPropertyName("genre")]
  public FractionTypeGender Gender { get; set; }

  /// <summary>Permet de gérer la revendication des fractionnements.</summary>
  [JsonPropertyName("gestionRevendication")]
  public bool ManageClaim { get; set; }

  /// <summary>Active le type de fractionnement.</summary>
  [JsonPropertyName("actif")]
  [Id.Common.Serialization.JsonReadOnly]
  public bool ActiveData { get; set; }

  /// <summary>L'ordre d'affichage du type de fractionnement.</summary>
  [JsonPropertyName("ordre")]
  public uint Order { get; set; }

  /// <summary>Laisse des informations sur la création du type.</summary>
  [JsonPropertyName("traceCreation")]
  [Id.Common.Serialization.JsonReadOnly]
  public string CreationTrace { get; set; }

  /// <summary>Informations de traces sur la création/modification.</summary>
  [JsonPropertyName("traceModification")]
  [Id.Common.Serialization.JsonReadOnly]
  public string ModificationTrace { get; set; }
}
