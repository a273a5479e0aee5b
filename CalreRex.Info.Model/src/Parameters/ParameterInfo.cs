using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Parameters
{
  /// <summary>Représente un paramètre en informations complètes.</summary>
  public class ParameterInfo
  {
    /// <summary>Le code du paramètre.</summary>
    [JsonPropertyName("parametre")]
    public string Parameter { get; set; }

    /// <summary>La valeur du paramètre.</summary>
    [JsonPropertyName("valeur")]
    public string Value { get; set; }
  }
}
