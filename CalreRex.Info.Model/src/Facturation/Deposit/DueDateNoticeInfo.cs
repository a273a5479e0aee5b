/*
 * A deposit line flattened with fields of its deposit. It inherits every DepositDetailSnapshotInfo
 * key and adds deposit-level ones under the same JSON keys DepositSnapshotInfo uses. Only these
 * nine deposit fields are carried.
 */
using CalreRex.Info.Model.Facturation.Payment;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Deposit;

/// <summary>
/// Avis d'échéance : une ligne de remise avec les données de sa remise.
/// </summary>
public class DueDateNoticeInfo : DepositDetailSnapshotInfo
{
    [JsonPropertyName("societe")]
    public CompanyAbstract? Company { get; set; }

    [JsonPropertyName("acheteur")]
    public ThirdAbstract? Buyer { get; set; }

    [JsonPropertyName("compteSociete")]
    public BankAccountOverview CompanyAccount { get; set; }

    [JsonPropertyName("modeReglement")]
    public PaymentMethodInfo PaymentMethod { get; set; }

    [JsonPropertyName("typeAchatVente")]
    public PurchaseSaleType PsType { get; set; }

    [JsonPropertyName("dateValeur")]
    public DateOnly ValueDate { get; set; }

    [JsonPropertyName("dateRemise")]
    public DateOnly DepositDate { get; set; }

    [JsonPropertyName("etat")]
    public DepositState State { get; set; }

    [JsonPropertyName("motifSepa")]
    public string SepaReason { get; set; }
}
