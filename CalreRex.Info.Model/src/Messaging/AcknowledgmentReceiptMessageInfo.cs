using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Messaging;

/// <summary>
/// Acknowledgment that one user has taken note of one message, keyed by the pair of message
/// identifier and user.
/// </summary>
public class AcknowledgmentReceiptMessageInfo
{
    /// <summary>
    /// Récupère ou définit la valeur de l'identifiant unique du message pour le compte de l'utilisateur indiqué - variable "IDENTIFIANTMESSAGE".
    /// </summary>
    [JsonPropertyName("identifiantMessage")]
    public virtual string MessageIdentifier { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'utilisateur pour prise en compte dans le circuit "UTIL_CIRCUIT".
    /// </summary>
    [JsonPropertyName("utilisateur")]
    public virtual string User { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la date de prise en compte pour l'utilisateur "DATEPRISEENCOMPTE".
    /// </summary>
    [JsonPropertyName("horodatage")]
    public virtual DateTime Timestamp { get; set; }
}
