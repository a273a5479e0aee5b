using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Setting exchanged as "param" in GeneralParameterModel. Index is a string here though the filter
/// takes an int, and the value object holds text, number, date and hour forms together, so Type
/// must be read to pick one.
/// </summary>
public class GeneralParameterInfo
{
    /// <summary>
    /// Type de paramètre. NUM ou alpha
    /// </summary>
    [JsonPropertyName("type")]
    public string? Type { get; set; }

    /// <summary>
    /// Indice du paramètre
    /// </summary>
    [JsonPropertyName("index")]
    public string? Index { get; set; }

    /// <summary>
    /// Code du paramètre
    /// </summary>
    [JsonPropertyName("lettre")]
    public string? Letter { get; set; }

    /// <summary>
    /// Libellé du paramètre
    /// </summary>
    [JsonPropertyName("libelle")]
    public string? Label { get; set; }

    /// <summary>
    /// Valeur du paramètre
    /// </summary>
    [JsonPropertyName("valeur")]
    public ParameterValueInfo? Value { get; set; }
}
