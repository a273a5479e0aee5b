/*
 * One criterion selecting expedition lines inside an ExpeditionFilter. Every value is a string
 * except Volume, and the recipient may be given as a code, an EntityIdentifier or both.
 */
using CalreRex.Info.Model.Entities;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Expeditions;

/// <summary>
/// Critère de lignes d'enlèvement : marc, lot, fractionnement, destinataire et volume.
/// </summary>
public class ExpeditionLineCriteria
{
    [JsonPropertyName("marc")]
    public string MarcNumber { get; set; }

    [JsonPropertyName("lot")]
    public string BatchNumber { get; set; }

    [JsonPropertyName("typeFractionnement")]
    public string FractionType { get; set; }

    [JsonPropertyName("destinataire")]
    public string Recipient { get; set; }

    [JsonPropertyName("identifiantDestinataire")]
    public EntityIdentifier RecipientIdentifier { get; set; }

    [JsonPropertyName("classement")]
    public string Ranking { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("typeLivraison")]
    public string DeliveryType { get; set; }

    [JsonPropertyName("identifiantCuverie")]
    public string WineryIdentifier { get; set; }

    /// <summary>
    /// A non-nullable double: an absent volume key deserializes as 0, which cannot be told apart
    /// from an explicit 0.
    /// </summary>
    [JsonPropertyName("volume")]
    public double Volume { get; set; }
}
