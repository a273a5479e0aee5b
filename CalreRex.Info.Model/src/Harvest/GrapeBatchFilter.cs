using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les critères de filtrage pour la lecture des lots d'apports.
/// </summary>
public class GrapeBatchFilter
{
    /// <summary>
    /// Récupère ou définit la valeur de l'année de récolte.
    /// </summary>
    [JsonPropertyName("annee")]
    public string? Year { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du centre d'activité.
    /// </summary>
    [JsonPropertyName("centre")]
    public string? Center { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur des numéros de lot pour la récupération des informations.
    /// </summary>
    [JsonPropertyName("numeros")]
    public IList<string>? BatchNumbers { get; set; }
}
