/*
 * One allowed value of a quality criterion: value code, label, associated value code, grouping, an
 * exclusion flag and an active flag.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Criterion;

public class QualityCriterionValueInfo
{
    /// <summary>
    /// Excluded from JSON in both directions, so it stays null after deserialization unless code
    /// sets it, for example from the parent criterion's Code.
    /// </summary>
    [JsonIgnore]
    public string CriterionCode { get; set; }

    [JsonPropertyName("codeValeur")]
    public string ValueCode { get; set; }

    [JsonPropertyName("libelleValeur")]
    public string Label { get; set; }

    [JsonPropertyName("codeValeurAssocie")]
    public string AssociatedValueCode { get; set; }

    [JsonPropertyName("regroupement")]
    public string Grouping { get; set; }

    [JsonPropertyName("exclureAideLogement")]
    public bool ExcludeLocationHelper { get; set; }

    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }
}
