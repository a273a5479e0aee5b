using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Représente le modèle des critères pour la lecture des documents (bon ou note) d'apports.
/// </summary>
public class FindDocumentsModel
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
    /// Récupère ou définit la valeur du numéro du document recherché.
    /// </summary>
    [JsonPropertyName("numero")]
    public string? DocNumber { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du livreur associé au bon.
    /// </summary>
    [JsonPropertyName("livreur")]
    public string? Harvester { get; set; }
}
