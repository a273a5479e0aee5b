using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Parameters
{
  /// <summary>Représente un module en informations complètes.</summary>
  public class Module
  {
    /// <summary>Le code du module.</summary>
    [JsonPropertyName("code")]
    public string ModuleCode { get; set; }

    /// <summary>Le nom du module.</summary>
    [JsonPropertyName("nom")]
    public string ModuleName { get; set; }

    /// <summary>Le module est accessible.</summary>
    [JsonPropertyName("actif")]
    public bool ActiveModule { get; set; }
  }
}
