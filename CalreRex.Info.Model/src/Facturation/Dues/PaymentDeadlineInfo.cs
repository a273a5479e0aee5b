/*
 * Flat, code-based form of a payment deadline, unlike the embedded summaries of the deposit
 * snapshots. Its enum, date, amount and flag fields are value types, so they read as defaults when
 * a key is absent.
 */
using CalreRex.Info.Model.Entities;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues;

/// <summary>
/// Échéance, telle qu'elle est stockée : les tiers, modes et comptes sont des codes.
/// </summary>
public class PaymentDeadlineInfo
{
    [JsonPropertyName("identifiant")]
    public string Identifier { get; set; }

    [JsonPropertyName("societe")]
    public string Company { get; set; }

    [JsonPropertyName("type")]
    public PaymentDeadlineType Type { get; set; }

    [JsonPropertyName("typeTiers")]
    public ShortThirdType ThirdType { get; set; }

    [JsonPropertyName("typeAchatVente")]
    public PurchaseSaleType PsType { get; set; }

    [JsonPropertyName("dateEcheance")]
    public DateOnly DueDate { get; set; }

    /// <summary>
    /// Both account fields are ints, unlike the iban and bic strings of the overview classes.
    /// </summary>
    [JsonPropertyName("compteSociete")]
    public int CompanyAccount { get; set; }

    [JsonPropertyName("ventilation")]
    public string Ventilation { get; set; }

    [JsonPropertyName("tiersFacture")]
    public string ThirdBilled { get; set; }

    [JsonPropertyName("tiersEcheance")]
    public string DueThird { get; set; }

    [JsonPropertyName("acheteur")]
    public string Buyer { get; set; }

    [JsonPropertyName("pressoir")]
    public string Press { get; set; }

    [JsonPropertyName("modeReglement")]
    public string PaymentMethod { get; set; }

    [JsonPropertyName("compteTiers")]
    public int Account { get; set; }

    [JsonPropertyName("montantNet")]
    public decimal NetAmount { get; set; }

    [JsonPropertyName("dejaRegle")]
    public bool AlreadyPayed { get; set; }

    /// <summary>
    /// A string under the key remiseDetail; it is null when absent, and nothing here checks that it
    /// refers to an existing line.
    /// </summary>
    [JsonPropertyName("remiseDetail")]
    public string DueDateNotice { get; set; }
}
