using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des détails des apports bruts.
/// </summary>
public class FindDeliveryDetailsModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de filtrage souhaités.
    /// </summary>
    [JsonPropertyName("filtre")]
    public WeighingDetailsFilter? Filter { get; set; }
}
