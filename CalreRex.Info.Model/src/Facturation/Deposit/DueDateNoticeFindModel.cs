/*
 * Search criteria for due date notices. FromDate is nullable so it can be left out; Buyer and
 * DueDateThird are plain strings.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Deposit;

/// <summary>
/// Critères de recherche des avis d'échéance.
/// </summary>
public class DueDateNoticeFindModel
{
    [JsonPropertyName("dateDebut")]
    public DateOnly? FromDate { get; set; }

    [JsonPropertyName("acheteur")]
    public string Buyer { get; set; }

    [JsonPropertyName("tiersEcheance")]
    public string DueDateThird { get; set; }
}
