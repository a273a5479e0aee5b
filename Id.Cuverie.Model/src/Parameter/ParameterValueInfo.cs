using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Valeur d'un paramètre
/// </summary>
public class ParameterValueInfo
{
    /// <summary>
    /// Valeur texte
    /// </summary>
    [JsonPropertyName("valeurTexte")]
    public string? TextValue { get; set; }

    /// <summary>
    /// Valeur numérique
    /// </summary>
    [JsonPropertyName("valeurNombre")]
    public double NumericValue { get; set; }

    /// <summary>
    /// Valeur date
    /// </summary>
    [JsonPropertyName("valeurDate")]
    public string? DateValue { get; set; }

    /// <summary>
    /// Valeur heure
    /// </summary>
    [JsonPropertyName("valeurHeure")]
    public string? HourValue { get; set; }
}
