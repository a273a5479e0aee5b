using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model PriceAnnex PriceAnnexInfo.
    /// </summary>
    public class PriceAnnexInfo
    {
        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        [JsonPropertyName("annee")]
        public string Year { get; set; }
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
        /// Gets or sets the EditAmounts.
        /// </summary>
        [JsonPropertyName("editerMontants")]
        public bool EditAmounts { get; set; }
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
        /// <summary>
        /// Gets or sets the Articles.
        /// </summary>
        [JsonPropertyName("articles")]
        public IList<PriceAnnexArticleInfo> Articles { get; set; }
        /// <summary>
        /// Gets or sets the Rubrics.
        /// </summary>
        [JsonPropertyName("rubriques")]
        public IList<PriceAnnexRubricInfo> Rubrics { get; set; }
    }
}
