/*
 * Value constraints: integer and decimal digit counts, minimum and maximum bounds kept as strings,
 * and a flag sent as "valeurBornee".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Criterion;

public class QualityCriterionConstraintInfo
{
    [JsonPropertyName("longueurEntier")]
    public short Integerlength { get; set; }

    [JsonPropertyName("longueurDecimal")]
    public short DecimalLength { get; set; }

    /// <summary>
    /// The bounds are strings, so comparing a value against them numerically requires parsing
    /// first.
    /// </summary>
    [JsonPropertyName("valeurMinimum")]
    public string MinValue { get; set; }

    [JsonPropertyName("valeurMaximum")]
    public string MaxValue { get; set; }

    [JsonPropertyName("valeurBornee")]
    public bool BlockedValue { get; set; }
}
