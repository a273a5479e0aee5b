using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products
{
  /// <summary>Represents yearly center information for a product.</summary>
  public class ProductYearlyCenterInformations
  {
    /// <summary>The product code.</summary>
    [JsonPropertyName("produit")]
    [Id.Common.Serialization.JsonReadOnly]
    public string ProductCode { get; set; }

    /// <summary>The year.</summary>
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>The center code.</summary>
    [JsonPropertyName("centre")]
    public string Center { get; set; }

    /// <summary>The rebeches settings for the center.</summary>
    [JsonPropertyName("rebeches")]
    public CenterRebechesSettings Rebeches { get; set; }

    /// <summary>The mud settings for the center.</summary>
    [JsonPropertyName("bourbes")]
    public CenterMudSettings Mud { get; set; }
  }

  /// <summary>Represents center rebeches settings.</summary>
  public class CenterRebechesSettings : RebechesSettings
  {
    /// <summary>The marc percentage for the center.</summary>
    [JsonPropertyName("pourcentageMarc")]
    public double MarcPercent { get; set; }
  }

  /// <summary>Represents center mud settings.</summary>
  public class CenterMudSettings
  {
    /// <summary>The marc percentage for the center.</summary>
    [JsonPropertyName("pourcentageMarc")]
    public double MarcPercent { get; set; }
  }
}
