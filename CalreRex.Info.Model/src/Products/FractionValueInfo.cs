using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products;

/// <summary>Décrit une valeur de fractionnement.</summary>
public class FractionValueInfo
{
  /// <summary>Le code du fractionnement.</summary>
  [JsonPropertyName("codeFraction")]
  [Id.Common.Serialization.JsonReadOnly]
  public string FractionCode { get; set; }

  /// <summary>Le code du type de fractionnement.</summary>
  [JsonPropertyName("codeTypeFraction")]
  public string FractionTypeCode { get; set; }

  /// <summary>La valeur associée au fractionnement et au type de fractionnement.</summary>
  [JsonPropertyName("valeur")]
  public double Value { get; set; }
}
