using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Modèle contenant les données d'un paramètre
/// </summary>
public class GeneralParameterModel
{
    /// <summary>
    /// Donnée d'un paramètre
    /// </summary>
    [JsonPropertyName("param")]
    public GeneralParameterInfo? Parameter { get; set; }
}
