/*
 * One line of a deposit, nested in DepositSnapshotInfo.Details and extended by DueDateNoticeInfo.
 * The three thirds and the bank account are embedded summaries declared nullable. The amount and
 * the three flags are value types, so they read as 0 or false when absent.
 */
using CalreRex.Info.Model.Entities;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Deposit;

/// <summary>
/// Ligne d'une remise : un avis d'échéance pour un tiers.
/// </summary>
public class DepositDetailSnapshotInfo
{
    [JsonPropertyName("identifiant")]
    public string Identifier { get; set; }

    [JsonPropertyName("pressoir")]
    public ThirdAbstract? Press { get; set; }

    [JsonPropertyName("tiersFacture")]
    public ThirdAbstract? ThirdBilled { get; set; }

    [JsonPropertyName("tiersEcheance")]
    public ThirdAbstract? DueThird { get; set; }

    [JsonPropertyName("typeTiers")]
    public ShortThirdType ThirdType { get; set; }

    [JsonPropertyName("compteBancaire")]
    public BankAccountOverview? BankAccount { get; set; }

    /// <summary>
    /// Held as a decimal, so amounts keep exact cents.
    /// </summary>
    [JsonPropertyName("montant")]
    public decimal Amount { get; set; }

    [JsonPropertyName("avisEdite")]
    public bool NoticeEdited { get; set; }

    [JsonPropertyName("lettreEditee")]
    public bool LetterEdited { get; set; }

    [JsonPropertyName("modifieManuellement")]
    public bool ManuallyAdjusted { get; set; }

    /// <summary>
    /// Documents of the line, by document type.
    /// </summary>
    [JsonPropertyName("documents")]
    public IDictionary<string, string> Documents { get; set; }
}
