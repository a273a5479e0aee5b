/*
 * Describes one payment method as JSON: its code and labels, its payment type, flags for what is
 * printed with it and for accounting transfer, an Order sort key, and creation and modification
 * traces. It holds data only, so an absent flag reads as false and an absent Order as 0.
 */
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Payment;

/// <summary>
/// Mode de règlement.
/// </summary>
public class PaymentMethodInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    [JsonPropertyName("libelleAvisEcheance")]
    public string DueDateNoticeLabel { get; set; }

    [JsonPropertyName("type")]
    public PaymentType PaymentType { get; set; }

    [JsonPropertyName("modePaiementFactureElectronique")]
    public string EInvoicePaymentMode { get; set; }

    [JsonPropertyName("typeEffet")]
    public string EffectType { get; set; }

    /// <summary>
    /// EditAccount and EditCompanyAccount are independent flags, so both can be true at once.
    /// </summary>
    [JsonPropertyName("editerRib")]
    public bool EditAccount { get; set; }

    [JsonPropertyName("editerRibSociete")]
    public bool EditCompanyAccount { get; set; }

    [JsonPropertyName("editerLettre")]
    public bool LetterEditing { get; set; }

    [JsonPropertyName("transfertComptable")]
    public bool AccountingTransfer { get; set; }

    [JsonPropertyName("etat")]
    public string Report { get; set; }

    [JsonPropertyName("gestionCompensation")]
    public bool CompensationHandling { get; set; }

    [JsonPropertyName("actif")]
    public bool ActiveData { get; set; }

    /// <summary>
    /// Order is a long, so sorting by it compares numbers rather than text: 10 sorts after 9.
    /// </summary>
    [JsonPropertyName("ordre")]
    public long Order { get; set; }

    [JsonReadOnly]
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }

    [JsonReadOnly]
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
}
