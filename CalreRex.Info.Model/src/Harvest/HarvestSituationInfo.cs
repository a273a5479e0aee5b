using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Entitlement figures for one row: the amount due, the amount delivered, and the external amount.
/// They are doubles, so compare them with a tolerance rather than for exact equality.
/// </summary>
public class HarvestSituationInfo
{
    /// <summary>
    /// Récupère ou définit la valeur du droit.
    /// </summary>
    [JsonPropertyName("droit")]
    public virtual double Due { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du droit livré.
    /// </summary>
    [JsonPropertyName("livre")]
    public virtual double Delivered { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur extérieure.
    /// </summary>
    [JsonPropertyName("exterieur")]
    public virtual double External { get; set; }
}
