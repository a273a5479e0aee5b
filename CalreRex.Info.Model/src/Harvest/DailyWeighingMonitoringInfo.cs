using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Daily total of weighed deliveries. Weight is an int, so totals beyond int.MaxValue would not
/// fit. Breaks is null when no grouping criterion was requested.
/// </summary>
public class DailyWeighingMonitoringInfo
{
    /// <summary>
    /// Récupère ou définit la valeur de la date de synthèse des apports pesés "PESJOUR".
    /// </summary>
    [JsonPropertyName("jour")]
    public DateTime Date { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du poids total des apports pesés pour la date indiquée "PESPESEE".
    /// </summary>
    [JsonPropertyName("poids")]
    public int Weight { get; set; }

    /// <summary>
    /// Récupère ou définit l'éventuel regroupement des apports selon le critère choisi dans l'empreinte apport.
    /// </summary>
    [JsonPropertyName("criteres")]
    public string[]? Breaks { get; set; }
}
