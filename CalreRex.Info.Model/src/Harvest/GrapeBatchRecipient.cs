using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les informations d'un destinataire pour un lot.
/// </summary>
public class GrapeBatchRecipient 
{
    /// <summary>
    /// Récupère ou définit la valeur du destinataire.
    /// </summary>
    [JsonPropertyName("destinataire")]
    public string Recipient { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la quantité allouée ou prélevée pour le destinataire courant.
    /// </summary>
    [JsonPropertyName("quantity")]
    public decimal Quantity { get; set; }
}
