using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents a billing detail from find-by property request
    /// </summary>
    public class BillingDetailInfo
    {
        /// <summary>
        /// Gets or sets the BillingDetail identifier
        /// </summary>
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the BillingDocument identifier
        /// </summary>
        [JsonPropertyName("idDocument")]
        public string DocumentIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the Category/Rubric identifier
        /// </summary>
        [JsonPropertyName("codeRubrique")]
        public string Rubric { get; set; }

        /// <summary>
        /// Gets or sets the Category identifier
        /// </summary>
        [JsonPropertyName("codeCategorie")]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets a free text describing the invoicing detail
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the line number
        /// </summary>
        [JsonPropertyName("numeroLigne")]
        public int LineNumber { get; set; }

        /// <summary>
        /// Gets or sets the billed quantity
        /// </summary>
        [JsonPropertyName("quantiteFac")]
        public double InvoicedQuantity { get; set; }

        /// <summary>
        /// Gets or sets the unit
        /// </summary>
        [JsonPropertyName("unite")]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the unit price
        /// </summary>
        [JsonPropertyName("prixUnitaire")]
        public double UnitPrice { get; set; }

        /// <summary>
        /// Gets or sets the year of the unit price
        /// </summary>
        [JsonPropertyName("anneePU")]
        public string UnitPriceYear { get; set; }

        /// <summary>
        /// Gets or sets the tax free amount
        /// </summary>
        [JsonPropertyName("montantHT")]
        public double DutyFreeAmount { get; set; }

        /// <summary>
        /// Gets or sets the VAT amount
        /// </summary>
        [JsonPropertyName("montantTva")]
        public double VatAmount { get; set; }

        /// <summary>
        /// Gets or sets the unit price withholding
        /// </summary>
        [JsonPropertyName("prixUnitaireRet")]
        public double DeductionUnitPrice { get; set; }

        /// <summary>
        /// Gets or sets the withheld VAT amount
        /// </summary>
        [JsonPropertyName("montantTvaRet")]
        public double DeductionVatAmount { get; set; }

        /// <summary>
        /// Gets or sets the timeline for this billing detail
        /// </summary>
        [JsonPropertyName("echeance")]
        public string Timeline { get; set; }

        /// <summary>
        /// Gets or sets the VAT identifier
        /// </summary>
        [JsonPropertyName("codeTva")]
        public string Vat { get; set; }

        /// <summary>
        /// Gets or sets the VAT rate
        /// </summary>
        [JsonPropertyName("tauxTva")]
        public double VatRate { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if taxes must be collected on the amount
        /// </summary>
        [JsonPropertyName("assujetti")]
        public bool SubjectToTax { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if VAT will be suspended
        /// </summary>
        [JsonPropertyName("suspensionTva")]
        public bool VatSuspended { get; set; }

        /// <summary>
        /// Gets or sets the delivery year of the invoiced quantity
        /// </summary>
        [JsonPropertyName("anneeApport")]
        public string DeliveryYear { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the third the merchandise was received from
        /// </summary>
        [JsonPropertyName("tiersApport")]
        public string DeliveryThird { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the center the merchandise was received by
        /// </summary>
        [JsonPropertyName("centreApport")]
        public string DeliveryCenter { get; set; }

        /// <summary>
        /// Gets or sets the recipient identifier
        /// </summary>
        [JsonPropertyName("destinataire")]
        public string Recipient { get; set; }

        /// <summary>
        /// Gets or sets the product identifier
        /// </summary>
        [JsonPropertyName("produit")]
        public string Product { get; set; }

        /// <summary>
        /// Gets or sets the vineyard of production (Town), if any
        /// </summary>
        [JsonPropertyName("commune")]
        public string Town { get; set; }

        /// <summary>
        /// Gets or sets the grape variety, if any
        /// </summary>
        [JsonPropertyName("cepage")]
        public string GrapeVariety { get; set; }

        /// <summary>
        /// Gets or sets the ranking, if any
        /// </summary>
        [JsonPropertyName("classement")]
        public string Ranking { get; set; }

        /// <summary>
        /// Gets or sets the additionnal article, if any
        /// </summary>
        [JsonPropertyName("article")]
        public string Article { get; set; }

        /// <summary>
        /// Gets or sets recipient group, if any
        /// </summary>
        [JsonPropertyName("groupageLigneDestinataire")]
        public string RecipientGroup { get; set; }

        /// <summary>
        /// Gets or sets the stock bacth, if any
        /// </summary>
        [JsonPropertyName("lotStock")]
        public string StockBatch { get; set; }

        /// <summary>
        /// Gets or sets the contract number
        /// </summary>
        [JsonPropertyName("numeroContrat")]
        public string ContractNumber { get; set; }

        /// <summary>
        /// Gets or sets the index of the contract
        /// </summary>
        [JsonPropertyName("indiceContrat")]
        public string IndiceContrat { get; set; }

        /// <summary>
        /// Gets or sets the year of the contract
        /// </summary>
        [JsonPropertyName("anneeContrat")]
        public string ContractYear { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether it's an advance repayment
        /// </summary>
        [JsonPropertyName("repriseAcompte")]
        public bool RepaymentOfAdvance { get; set; }

        /// <summary>
        /// Gets or sets the advance identifier
        /// </summary>
        [JsonPropertyName("identifiantAcompte")]
        public string AdvanceIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the successor identifier
        /// </summary>
        [JsonPropertyName("idSuccesseur")]
        public string SuccessorIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the calculation trace
        /// </summary>
        [JsonPropertyName("traceCalcul")]
        public string ComputationTrace { get; set; }

        /// <summary>
        /// Gets or sets the appendix for this detail
        /// </summary>
        [JsonPropertyName("annexe")]
        public BillingDetailUnitPriceAnnexInfo UnitPriceAnnex { get; set; }
    }
}
