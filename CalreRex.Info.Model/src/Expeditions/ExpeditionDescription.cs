/*
 * Request item for creating one expedition: Filter chooses the lines and the other fields describe
 * the operation. The recipient and the harvester can each be sent both as a code string and as an
 * EntityIdentifier, under separate keys.
 */
using CalreRex.Info.Model.Entities;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Expeditions;

/// <summary>
/// Enlèvement à créer : les lignes visées et les données de l'opération.
/// </summary>
public class ExpeditionDescription
{
    [JsonPropertyName("filtre")]
    public ExpeditionFilter Filter { get; set; }

    /// <summary>
    /// "L" or "E".
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get; set; }

    /// <summary>
    /// Nullable, so the key may be left out or sent as null.
    /// </summary>
    [JsonPropertyName("dateHeureOperation")]
    public DateTime? OperationDateTime { get; set; }

    [JsonPropertyName("numeroAcquit")]
    public string ReceiptNumber { get; set; }

    /// <summary>
    /// A plain bool: an absent reservation key reads as false.
    /// </summary>
    [JsonPropertyName("reservation")]
    public bool Booking { get; set; }

    [JsonPropertyName("destinataire")]
    public string Recipient { get; set; }

    [JsonPropertyName("identifiantDestinataire")]
    public EntityIdentifier RecipientIdentifier { get; set; }

    [JsonPropertyName("livreur")]
    public string Harveseter { get; set; }

    [JsonPropertyName("identifiantLivreur")]
    public EntityIdentifier HarvesterIdentifier { get; set; }

    [JsonPropertyName("citerneCuve")]
    public string Tank { get; set; }

    [JsonPropertyName("identifiantCuverie")]
    public string WineryIdentifier { get; set; }
}
