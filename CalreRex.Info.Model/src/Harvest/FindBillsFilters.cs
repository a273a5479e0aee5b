using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les critères de filtrage pour la lecture des bons d'apports.
/// </summary>
public class FindBillsFilters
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
    /// Récupère ou définit la valeur du code du livreur ayant réalisé les bons d'apports.
    /// </summary>
    [JsonPropertyName("livreur")]
    public string? Harvester { get; set; }
}
