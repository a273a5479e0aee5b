using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Modèle permettant le filtre des paramètres généraux
/// </summary>
public class GeneralParameterFilterModel
{
    /// <summary>
    /// Donnée de filtre
    /// </summary>
    [JsonPropertyName("filter")]
    public GeneralParameterFilter? filter { get; set; }
}
