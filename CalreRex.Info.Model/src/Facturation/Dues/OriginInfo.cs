/*
 * Base and three subtypes serialized polymorphically by System.Text.Json. The runtime type sets
 * the discriminator (facture, escompte or dette), and the abstract base can be deserialized only
 * when that discriminator is present. Each subtype adds its own dated amounts to the shared
 * document fields.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues;

/// <summary>
/// Document a deadline comes from: an invoice, a discount or a debt.
/// </summary>
[JsonDerivedType(typeof(InvoiceOriginInfo), "facture")]
[JsonDerivedType(typeof(DiscountOriginInfo), "escompte")]
[JsonDerivedType(typeof(DebtOriginInfo), "dette")]
public abstract class AbstractOriginInfo
{
    /// <summary>
    /// These four keys appear in every serialized origin, whatever its subtype.
    /// </summary>
    [JsonPropertyName("identifiant")]
    public string Identifier { get; set; }

    [JsonPropertyName("typeDocument")]
    public string DocumentType { get; set; }

    [JsonPropertyName("libelleTypeDocument")]
    public string DocumentTypeName { get; set; }

    [JsonPropertyName("numeroDocument")]
    public string DocumentNumber { get; set; }
}

/// <summary>
/// Serialized with the discriminator facture. BillingDate, the labels and the credit flag describe
/// the invoice, and DueDatesInfos holds its amounts.
/// </summary>
public class InvoiceOriginInfo : AbstractOriginInfo
{
    [JsonPropertyName("dateFacture")]
    public DateOnly BillingDate { get; set; }

    [JsonPropertyName("libelle1")]
    public string Label1 { get; set; }

    [JsonPropertyName("libelle2")]
    public string Label2 { get; set; }

    [JsonPropertyName("avoir")]
    public bool Credit { get; set; }

    [JsonPropertyName("echeance")]
    public DueDatesInformations DueDatesInfos { get; set; }

    /// <summary>
    /// All decimals that read as 0 when their key is absent, plus a label. Nothing here checks that
    /// the split amounts add up to AmountExcludingTax.
    /// </summary>
    public class DueDatesInformations
    {
        [JsonPropertyName("montantHt")]
        public decimal AmountExcludingTax { get; set; }

        [JsonPropertyName("montantHtAssujetti")]
        public decimal DutyFreeAmountLiable { get; set; }

        [JsonPropertyName("montantHtSuspendu")]
        public decimal DutyFreeAmountSuspended { get; set; }

        [JsonPropertyName("montantHtNonAssujettiRemboursable")]
        public decimal DutyFreeAmountNonLiableRefund { get; set; }

        [JsonPropertyName("montantHtNonAssujettiNonRemboursable")]
        public decimal DutyFreeAmountNonLiableNonRefund { get; set; }

        [JsonPropertyName("montantRetenues")]
        public decimal DeductionAmount { get; set; }

        [JsonPropertyName("montantTva")]
        public decimal VatAmount { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }
    }
}

/// <summary>
/// Serialized with the discriminator escompte. Amount, FeesAmount and VatFeesAmount are kept
/// separately and are not summed here.
/// </summary>
public class DiscountOriginInfo : AbstractOriginInfo
{
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleEdition")]
    public string EditingLabel { get; set; }

    [JsonPropertyName("dateEscompte")]
    public DateOnly DiscountDate { get; set; }

    [JsonPropertyName("interets")]
    public InterestsInformations Interests { get; set; }

    [JsonPropertyName("montant")]
    public decimal Amount { get; set; }

    [JsonPropertyName("montantFrais")]
    public decimal FeesAmount { get; set; }

    [JsonPropertyName("montantTvaFrais")]
    public decimal VatFeesAmount { get; set; }

    /// <summary>
    /// Interest terms of the discount: Days is an int count, the rates are decimals, and VatCode is
    /// kept as a string next to VatRate.
    /// </summary>
    public class InterestsInformations
    {
        [JsonPropertyName("jours")]
        public int Days { get; set; }

        [JsonPropertyName("codeTva")]
        public string VatCode { get; set; }

        [JsonPropertyName("tauxTva")]
        public decimal VatRate { get; set; }

        [JsonPropertyName("taux")]
        public decimal Rate { get; set; }
    }
}

/// <summary>
/// Serialized with the discriminator dette: the simplest origin, with a label, an editing label, a
/// date and one amount.
/// </summary>
public class DebtOriginInfo : AbstractOriginInfo
{
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleEdition")]
    public string EditingLabel { get; set; }

    [JsonPropertyName("dateDette")]
    public DateOnly DebtDate { get; set; }

    [JsonPropertyName("montant")]
    public decimal Amount { get; set; }
}
