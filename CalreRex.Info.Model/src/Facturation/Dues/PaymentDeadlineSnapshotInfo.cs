/*
 * Carries one payment deadline as a JSON snapshot, with French keys set by JsonPropertyName. It
 * holds who is billed and who is due, the company, its account, the payment method and the net
 * amount. It also holds the discounts, debts and deposit taken off the deadline. DiscountOverview
 * and DebtOverview are nested classes that each describe one deducted item, and their lists sit
 * beside the totals DiscountedAmount and DebtAmount. The type has no logic: a property whose key
 * is missing keeps its default, so an absent amount reads as 0 and an absent list as null.
 */
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Facturation.Payment;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues;

/// <summary>
/// Échéance complétée : tiers, société, comptes, origine, retenues et remise.
/// </summary>
public class PaymentDeadlineSnapshotInfo
{
    [JsonPropertyName("identifiant")]
    public string Identifier { get; set; }

    [JsonPropertyName("societe")]
    public CompanyOverview Company { get; set; }

    [JsonPropertyName("type")]
    public PaymentDeadlineType Type { get; set; }

    [JsonPropertyName("typeTiers")]
    public ShortThirdType ThirdType { get; set; }

    [JsonPropertyName("typeAchatVente")]
    public PurchaseSaleType PsType { get; set; }

    /// <summary>
    /// DateOnly holds the day with no time part, so no time zone can move the deadline across
    /// midnight.
    /// </summary>
    [JsonPropertyName("dateEcheance")]
    public DateOnly DueDate { get; set; }

    [JsonPropertyName("compteSociete")]
    public CompanyBankAccountOverview CompanyAccount { get; set; }

    /// <summary>
    /// ThirdBilled and DueThird are separate references filled from different keys, and nothing
    /// here links the two.
    /// </summary>
    [JsonPropertyName("tiersFacture")]
    public ThirdOverview ThirdBilled { get; set; }

    [JsonPropertyName("tiersEcheance")]
    public ThirdOverview DueThird { get; set; }

    /// <summary>
    /// Buyer, Press, Account, Deposit, Discounts and Debts are the only top-level members annotated
    /// nullable, so callers must test them before use.
    /// </summary>
    [JsonPropertyName("acheteur")]
    public ThirdOverview? Buyer { get; set; }

    [JsonPropertyName("pressoir")]
    public ThirdOverview? Press { get; set; }

    [JsonPropertyName("modeReglement")]
    public PaymentMethodInfo PaymentMethod { get; set; }

    [JsonPropertyName("compteTiers")]
    public ThirdBankAccountOverview? Account { get; set; }

    /// <summary>
    /// decimal keeps base-ten cents exact, so adding 0.10 and 0.20 gives exactly 0.30.
    /// </summary>
    [JsonPropertyName("montantNet")]
    public decimal NetAmount { get; set; }

    [JsonPropertyName("dejaRegle")]
    public bool AlreadyPayed { get; set; }

    [JsonPropertyName("origine")]
    public AbstractOriginInfo Origin { get; set; }

    [JsonPropertyName("remise")]
    public DepositOverviewInfo? Deposit { get; set; }

    [JsonPropertyName("escomptes")]
    public IList<DiscountOverview>? Discounts { get; set; }

    [JsonPropertyName("dettes")]
    public IList<DebtOverview>? Debts { get; set; }

    /// <summary>
    /// DiscountedAmount, DebtAmount and DepositAmount are stored values. Nothing here recomputes
    /// them from Discounts, Debts or Deposit, so they can disagree if only one side is edited.
    /// </summary>
    [JsonPropertyName("montantEscompte")]
    public decimal DiscountedAmount { get; set; }

    [JsonPropertyName("montantDette")]
    public decimal DebtAmount { get; set; }

    [JsonPropertyName("montantRemise")]
    public decimal DepositAmount { get; set; }

    /// <summary>
    /// A discount deducted from the deadline.
    /// </summary>
    public class DiscountOverview
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("typeDocument")]
        public string DocumentType { get; set; }

        [JsonPropertyName("numeroDocument")]
        public string DocumentNumber { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        [JsonPropertyName("libelleEdition")]
        public string EditingLabel { get; set; }

        [JsonPropertyName("dateEscompte")]
        public DateOnly DiscountDate { get; set; }

        /// <summary>
        /// Days is an int count, while Rate and VatRate are decimals whose scale is not stated
        /// here, so read them as the producer writes them.
        /// </summary>
        [JsonPropertyName("interets")]
        public InterestInfo Interest { get; set; }

        [JsonPropertyName("montant")]
        public decimal Amount { get; set; }

        [JsonPropertyName("montantFrais")]
        public decimal FeesAmount { get; set; }

        [JsonPropertyName("montantTvaFrais")]
        public decimal VatFeesAmount { get; set; }

        public class InterestInfo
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
    /// A debt deducted from the deadline.
    /// </summary>
    public class DebtOverview
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("typeDocument")]
        public string DocumentType { get; set; }

        [JsonPropertyName("numeroDocument")]
        public string DocumentNumber { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        [JsonPropertyName("libelleEdition")]
        public string EditingLabel { get; set; }

        [JsonPropertyName("dateDette")]
        public DateOnly DebtDate { get; set; }

        [JsonPropertyName("montant")]
        public decimal Amount { get; set; }
    }
}
