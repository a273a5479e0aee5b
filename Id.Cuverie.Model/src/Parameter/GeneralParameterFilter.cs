using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Filtre pour la recherche des paramètres généraux
/// </summary>
public class GeneralParameterFilter
{
    /// <summary>
    /// Nom du paramètre général. Mot clé ou libellé
    /// </summary>
    [JsonPropertyName("name")]
    public string? Name { get; set; }

    /// <summary>
    /// Indice du paramètre
    /// </summary>
    [JsonPropertyName("index")]
    public int? Index { get; set; }

    /// <summary>
    /// Comparaison exacte
    /// </summary>
    [JsonPropertyName("exact")]
    public bool? Exact { get; set; }

}
