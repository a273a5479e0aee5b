using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Products
{
  /// <summary>Represents yearly information for a product.</summary>
  public class ProductYearlyInformations
  {
    /// <summary>Gets or sets the product code.</summary>
    [JsonPropertyName("produit")]
    [Id.Common.Serialization.JsonReadOnly]
    public string ProductCode { get; set; }

    /// <summary>Gets or sets the year.</summary>
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>Gets or sets the maximum productivity.</summary>
    [JsonPropertyName("rendementButoir")]
    [Id.Common.Serialization.JsonReadOnly]
    public double MaximumProductivity { get; set; }

    /// <summary>Gets or sets the real extraction settings.</summary>
    [JsonPropertyName("extractionReelle")]
    public ExtractionSettings RealExtractionSettings { get; set; }

    /// <summary>Gets or sets the vinification extraction settings.</summary>
    [JsonPropertyName("extractionVinification")]
    public ExtractionSettings VinificationExtractionSettings { get; set; }

    /// <summary>Gets or sets the gross to net volume coefficient.</summary>
    [JsonPropertyName("coeffVolumeBrutNet")]
    public double GrossNetVolumeCoefficient { get; set; }

    /// <summary>Gets or sets the degree settings.</summary>
    [JsonPropertyName("degre")]
    public DegreeSettings Degree { get; set; }

    /// <summary>Gets or sets the weight settings.</summary>
    [JsonPropertyName("poids")]
    public WeightSettings Weight { get; set; }

    /// <summary>Gets or sets the rebeches settings.</summary>
    [JsonPropertyName("rebeches")]
    public RebechesSettings Rebeches { get; set; }

    /// <summary>Gets or sets the mud settings.</summary>
    [JsonPropertyName("bourbes")]
    public MudSettings Mud { get; set; }

    /// <summary>Gets or sets the lies value.</summary>
    [JsonPropertyName("lies")]
    [Id.Common.Serialization.JsonReadOnly]
    public double Lies { get; set; }

    /// <summary>Gets or sets a value indicating whether the claim is locked.</summary>
    [JsonPropertyName("revendicationBloque")]
    public bool LockedClaim { get; set; }

    /// <summary>Gets or sets the declaration kind.</summary>
    [JsonPropertyName("typeDeclaration")]
    public DeclarationKind DeclarationKind { get; set; }
  }

  /// <summary>Represents extraction settings.</summary>
  public class ExtractionSettings
  {
    /// <summary>Gets or sets the kilos.</summary>
    [JsonPropertyName("kilos")]
    public ushort Kilos { get; set; }

    /// <summary>Gets or sets the liters.</summary>
    [JsonPropertyName("litres")]
    public ushort Liters { get; set; }
  }

  /// <summary>Represents degree settings.</summary>
  public class DegreeSettings
  {
    /// <summary>Gets or sets the minimum degree.</summary>
    [JsonPropertyName("minimum")]
    public double Minimum { get; set; }

    /// <summary>Gets or sets the maximum degree.</summary>
    [JsonPropertyName("maximum")]
    public double Maximum { get; set; }
  }

  /// <summary>Represents weight settings.</summary>
  public class WeightSettings
  {
    /// <summary>Gets or sets the minimum weight.</summary>
    [JsonPropertyName("minimum")]
    public double Minimum { get; set; }

    /// <summary>Gets or sets the maximum weight.</summary>
    [JsonPropertyName("maximum")]
    public double Maximum { get; set; }
  }

  /// <summary>Represents rebeches settings.</summary>
  public class RebechesSettings
  {
    /// <summary>Gets or sets the minimum percentage.</summary>
    [JsonPropertyName("pourcentageMinimum")]
    public double MinimumPercent  { get; set; }

    /// <summary>Gets or sets the maximum percentage.</summary>
    [JsonPropertyName("pourcentageMaximum")]
    public double MaximumPercent  { get; set; }
  }

  /// <summary>Represents mud settings.</summary>
  public class MudSettings
  {
    /// <summary>Gets or sets the minimum percentage.</summary>
    [JsonPropertyName("pourcentageMinimum")]
    public double MinimumPercent { get; set; }

    /// <summary>Gets or sets the maximum percentage.</summary>
    [JsonPropertyName("pourcentageMaximum")]
    public double MaximumPercent { get; set; }
  }
}
