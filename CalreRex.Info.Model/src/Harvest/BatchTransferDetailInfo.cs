using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Before/after pair for one transferred weighing line. Origin and Destination use the same
/// WeighingLineTransfer shape.
/// </summary>
public class BatchTransferDetailInfo
{
    /// <summary>
    /// Récupère ou définit la valeur de l'identifiant unique du détail du transfert.
    /// </summary>
    [JsonPropertyName("identifiant")]
    public virtual string Identifier { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur des informations de la ligne original du transfert.
    /// </summary>
    [JsonPropertyName("origine")]
    public virtual WeighingLineTransfer Origin { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur des informations de la nouvelle ligne du transfert.
    /// </summary>
    [JsonPropertyName("destination")]
    public virtual WeighingLineTransfer Destination { get; set; }
}
