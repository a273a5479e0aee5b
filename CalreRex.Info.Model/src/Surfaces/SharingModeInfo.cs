/*
 * Describes a sharing mode: its code, line type and labels, the property type and duties sharing
 * mode it refers to, and a sharing type. It also holds two SharingComputation shares, one for this
 * part and one for the other part. Clone copies the shares only as references.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Surfaces;

/// <summary>
/// Mode d'exploitation (partage d'une surface entre métayer et bailleur).
/// </summary>
public class SharingModeInfo : ICloneable
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("typeLigne")]
    public SurfaceLineType LineType { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    [JsonPropertyName("faireValoir")]
    public string PropertyType { get; set; }

    [JsonPropertyName("modePartageDroits")]
    public string DutiesSharingMode { get; set; }

    [JsonPropertyName("typePartage")]
    public SharingType Type { get; set; }

    /// <summary>
    /// Dividend and Divider are ints, so Dividend / Divider in C# truncates: 1 / 2 gives 0, and a
    /// Divider of 0 throws DivideByZeroException.
    /// </summary>
    [JsonPropertyName("calcul")]
    public SharingComputation Computation { get; set; }

    [JsonPropertyName("codeAutrePart")]
    public string OtherPartCode { get; set; }

    /// <summary>
    /// After Clone, setting clone.OtherPartComputation.Percentage = 50 also changes the original,
    /// whereas assigning a new SharingComputation to the clone does not.
    /// </summary>
    [JsonPropertyName("calculAutrePart")]
    public SharingComputation OtherPartComputation { get; set; }

    [JsonPropertyName("arrondiDeclaratif")]
    public RoundType DeclarativeRoundType { get; set; }

    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }

    [JsonPropertyName("ordre")]
    public uint Order { get; set; }

    /// <summary>
    /// Shallow copy: the computations are shared until replaced.
    /// </summary>
    public object Clone() => MemberwiseClone();
}
