using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Messaging;

/// <summary>
/// Internal message as read through the API. Level and Type are serialized through the MessageLevel
/// and MessageType enums, so their JSON values follow those enum types rather than the raw codes in
/// the comments below.
/// </summary>
public class MessageInfo
{
    /// <summary>
    /// Récupère ou définit la valeur de l'identifiant unique du message "IDENTIFIANTMESSAGE".
    /// </summary>
    [JsonPropertyName("identifiant")]
    public virtual string Identifier { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du niveau du message "NIVEAU" (1: bas, 2: moyen (défaut), 3: haut).
    /// </summary>
    [JsonPropertyName("niveau")]
    public virtual MessageLevel Level { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du type du message "TYPEMESSAGE" (1: alerte, 2: information).
    /// </summary>
    [JsonPropertyName("type")]
    public virtual MessageType Type { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'utilisateur émetteur du message "UTIL_EMETTEUR".
    /// </summary>
    [JsonPropertyName("emetteur")]
    public virtual string TransmitterUser { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'horodatage d'envoi du du message "HORODATAGEENVOI".
    /// </summary>
    [JsonPropertyName("horodatage")]
    public virtual DateTime Timestamp { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la date indiquant la fin de validité du message "DATEFINVALIDITE".
    /// </summary>
    [JsonPropertyName("finValidite")]
    public virtual DateTime ValidityEnd { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur souhaitée pour le message, avec sa mise en forme éventuelle (CLOB).
    /// </summary>
    [JsonPropertyName("message")]
    public virtual string Message { get; set; }
    
    
    /// <summary>
    /// Récupère ou définit la valeur permettant d'indiquer que le message est toujours actif (O/N), d'origine "ACTIF".
    /// </summary>
    [JsonPropertyName("actif")]
    public virtual bool ActiveData { get; set; }
}
