using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des apports bruts quotidiens.
/// </summary>
public class FindDailyDeliveriesModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de filtrage.
    /// </summary>
    [JsonPropertyName("filtre")]
    public WeighingFilter? Filter { get; set; }
    
    /// <summary>
    /// Récupère ou définit l'éventuel regroupement des apports selon le critère choisi dans l'empreinte apport.
    /// </summary>
    [JsonPropertyName("ruptures")]
    public string[]? Breaks { get; set; }
}
