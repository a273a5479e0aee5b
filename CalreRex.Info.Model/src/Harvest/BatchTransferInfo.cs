using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Stored record of a lot transfer. Origin and destination lots are identified by center and
/// number, and Details pairs each moved weighing line with the line it produced.
/// </summary>
public class BatchTransferInfo
{
    /// <summary>
    /// Récupère ou définit la valeur de l'identifiant unique du transfert.
    /// </summary>
    [JsonPropertyName("identifiant")]
    public virtual string Identifier { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'année du transfert.
    /// </summary>
    [JsonPropertyName("annee")]
    public virtual string Year { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du numéro du transfert.
    /// </summary>
    [JsonPropertyName("numero")]
    public virtual string TransferNumber { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du centre origine.
    /// </summary>
    [JsonPropertyName("centreOrigine")]
    public virtual string OriginCenter { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du lot origine.
    /// </summary>
    [JsonPropertyName("lotOrigine")]
    public virtual string OriginBatch { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du centre destination.
    /// </summary>
    [JsonPropertyName("centreDestination")]
    public virtual string DestinationCenter { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du lot destination.
    /// </summary>
    [JsonPropertyName("lotDestination")]
    public virtual string DestinationBatch { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la trace de création du transfert.
    /// </summary>
    [JsonPropertyName("traceCreation")]
    public virtual string CreationTrace { get; set; }

    /// <summary>
    /// Récupère ou définit la collection des détails du transfert.
    /// </summary>
    [JsonPropertyName("details")]
    public virtual IList<BatchTransferDetailInfo> Details { get; set; }
}
