using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Parmètre utilisateur
/// </summary>
public class UserParameterInfo
{
    /// <summary>
    /// Code de l'utilisateur
    /// </summary>
    [JsonPropertyName("utilisateur")]
    public string? User { get; set; }

    /// <summary>
    /// Section du paramètre
    /// </summary>
    [JsonPropertyName("section")]
    public string? Section { get; set; }

    /// <summary>
    /// Mot clé du paramètre
    /// </summary>
    [JsonPropertyName("motCle")]
    public string? Keyword { get; set; }

    /// <summary>
    /// Indice du paramètre
    /// </summary>
    [JsonPropertyName("index")]
    public int? Index { get; set; }

    /// <summary>
    /// Valeur du paramètre
    /// </summary>
    [JsonPropertyName("valeur")]
    public ParameterValueInfo? Value { get; set; }
}
