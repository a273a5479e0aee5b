/*
 * Extends SimplePaymentDeadlineFindModel with company, type, deposit and third criteria. Type and
 * InDeposit are nullable, so leaving them out differs from sending a value such as false.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues;

/// <summary>
/// Critères de recherche des échéances.
/// </summary>
public class PaymentDeadlineFindModel : SimplePaymentDeadlineFindModel
{
    [JsonPropertyName("societe")]
    public string Company { get; set; }

    [JsonPropertyName("type")]
    public PaymentDeadlineType? Type { get; set; }

    [JsonPropertyName("enRemise")]
    public bool? InDeposit { get; set; }

    [JsonPropertyName("acheteur")]
    public string Buyer { get; set; }

    [JsonPropertyName("tiersEcheance")]
    public string DueThird { get; set; }
}
