using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Donnée du filtre des paramètres utilisateurs
/// </summary>
public class UserParameterFilter
{
    /// <summary>
    /// Section des paramètres
    /// </summary>
    [JsonPropertyName("section")]
    public string? Section { get; set; }

    /// <summary>
    /// Mot clé du paramètre
    /// </summary>
    [JsonPropertyName("motCle")]
    public string? MotCle { get; set; }

    /// <summary>
    /// Indice du paramètre
    /// </summary>
    [JsonPropertyName("index")]
    public int? Index { get; set; }

    /// <summary>
    /// Comparaison de recherche exacte
    /// </summary>
    [JsonPropertyName("exact")]
    public bool? Exact { get; set; }
}
