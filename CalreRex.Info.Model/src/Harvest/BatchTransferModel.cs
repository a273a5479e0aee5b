using CalreRex.Info.Model.HarvestFollowUp;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête partagé pour les opérations de transfert de lignes de pesées.
/// </summary>
public class BatchTransferModel
{
    /// <summary>
    /// Récupère ou définit la valeur des clés du lot origine (centre, année et numéro).
    /// </summary>
    [JsonPropertyName("source")]
    public virtual required GrapeBatchIdentifier Source { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur des clés du lot destination (centre, année et numéro).
    /// </summary>
    [JsonPropertyName("destination")]
    public virtual required GrapeBatchIdentifier Destination { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du mode de mise bascule.
    /// </summary>
    [JsonPropertyName("bascule")]
    public virtual string? WeighingMachine { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la collection des lignes de pesée concernées par le transfert.
    /// </summary>
    [JsonPropertyName("lignes")]
    public virtual required IList<WeighingLineTransfer> Lines { get; set; }
}
