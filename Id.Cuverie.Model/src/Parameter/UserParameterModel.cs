using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Modèle des données contenant un paramètre utilisateur
/// </summary>
public class UserParameterModel
{
    /// <summary>
    /// Donnée d'un paramètre
    /// </summary>
    [JsonPropertyName("param")]
    public UserParameterInfo? Param { get; set; }
}
