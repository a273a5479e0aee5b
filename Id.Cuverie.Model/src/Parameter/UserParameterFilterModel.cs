using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Modèle des données contenant un filtre pour les paramètres utilisateurs
/// </summary>
public class UserParameterFilterModel
{
    /// <summary>
    /// Données de filtre
    /// </summary>
    [JsonPropertyName("filter")]
    public UserParameterFilter? filter { get; set; }
}
