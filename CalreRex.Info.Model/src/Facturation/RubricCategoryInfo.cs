using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation RubricCategoryInfo.
    /// </summary>
    public class RubricCategoryInfo
    {
        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }
        /// <summary>
        /// Gets or sets the Label.
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }
        /// <summary>
        /// Gets or sets the ShortLabel.
        /// </summary>
        [JsonPropertyName("libelleReduit")]
        public string ShortLabel { get; set; }
        /// <summary>
        /// Gets or sets the IsDeduction.
        /// </summary>
        [JsonPropertyName("retenue")]
        public bool IsDeduction { get; set; }
        /// <summary>
        /// Gets or sets the IsBrokerage.
        /// </summary>
        [JsonPropertyName("courtage")]
        public bool IsBrokerage { get; set; }
        /// <summary>
        /// Gets or sets the SubjectToFixedAmountRefund.
        /// </summary>
        [JsonPropertyName("soumisRf")]
        public bool SubjectToFixedAmountRefund { get; set; }
        /// <summary>
        /// Gets or sets the VatSubjectMode.
        /// </summary>
        [JsonPropertyName("modeAssujettissement")]
        public string VatSubjectMode { get; set; }
        /// <summary>
        /// Gets or sets the DetailByContract.
        /// </summary>
        [JsonPropertyName("detailContrat")]
        public bool DetailByContract { get; set; }
        /// <summary>
        /// Gets or sets the OperationNature.
        /// </summary>
        [JsonPropertyName("natureOperation")]
        public OperationNatureKind OperationNature { get; set; }
        /// <summary>
        /// Gets or sets the EditLabel.
        /// </summary>
        [JsonPropertyName("editerLibelle")]
        public bool EditLabel { get; set; }
        /// <summary>
        /// Gets or sets the EditQuantityTotals.
        /// </summary>
        [JsonPropertyName("editerTotauxQtes")]
        public bool EditQuantityTotals { get; set; }
        /// <summary>
        /// Gets or sets the EditDeliveryQuantities.
        /// </summary>
        [JsonPropertyName("editerQtesApports")]
        public bool EditDeliveryQuantities { get; set; }
        /// <summary>
        /// Gets or sets the EditTotalDeliveryQuantities.
        /// </summary>
        [JsonPropertyName("editerTotQtesApports")]
        public bool EditTotalDeliveryQuantities { get; set; }
        /// <summary>
        /// Gets or sets the AverageUnitPriceCategory.
        /// </summary>
        [JsonPropertyName("puMoyenCategorie")]
        public bool AverageUnitPriceCategory { get; set; }
        /// <summary>
        /// Gets or sets the GlobalAverageUnitPrice.
        /// </summary>
        [JsonPropertyName("puMoyenGlobal")]
        public bool GlobalAverageUnitPrice { get; set; }
        /// <summary>
        /// Gets or sets the ReferenceQuantity.
        /// </summary>
        [JsonPropertyName("quantiteReference")]
        public bool ReferenceQuantity { get; set; }
        /// <summary>
        /// Gets or sets the EditInAmendment.
        /// </summary>
        [JsonPropertyName("editerSurAvenant")]
        public bool EditInAmendment { get; set; }
        /// <summary>
        /// Gets or sets the EditSubTotals.
        /// </summary>
        [JsonPropertyName("editerSousTotaux")]
        public bool EditSubTotals { get; set; }
        /// <summary>
        /// Gets or sets the HeaderMention.
        /// </summary>
        [JsonPropertyName("mentionEntete")]
        public string HeaderMention { get; set; }
        /// <summary>
        /// Gets or sets the FootMention.
        /// </summary>
        [JsonPropertyName("mentionPied")]
        public string FootMention { get; set; }
        /// <summary>
        /// Gets or sets the DapHandling.
        /// </summary>
        [JsonPropertyName("gestionDap")]
        public bool DapHandling { get; set; }
        /// <summary>
        /// Gets or sets the DapTotalQuantities.
        /// </summary>
        [JsonPropertyName("totauxQuantitesDap")]
        public bool DapTotalQuantities { get; set; }
        /// <summary>
        /// Gets or sets the ActiveData.
        /// </summary>
        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }
        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        [JsonPropertyName("ordre")]
        public long Order { get; set; }
        /// <summary>
        /// Gets or sets the CreationTrace.
        /// </summary>
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }
        /// <summary>
        /// Gets or sets the ModificationTrace.
        /// </summary>
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
