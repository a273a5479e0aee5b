using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation ContractInfo.
    /// </summary>
    public class ContractInfo
    {
        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        [JsonPropertyName("Annee")]
        public string Year { get; set; }
        /// <summary>
        /// Gets or sets the ContractNumber.
        /// </summary>
        [JsonPropertyName("NumContrat")]
        public string ContractNumber { get; set; }
        /// <summary>
        /// Gets or sets the ContractIdenfier.
        /// </summary>
        [JsonPropertyName("IdContrat")]
        public long ContractIdenfier { get; set; }
        /// <summary>
        /// Gets or sets the Company.
        /// </summary>
        [JsonPropertyName("Societe")]
        public string Company { get; set; }
        /// <summary>
        /// Gets or sets the Third.
        /// </summary>
        [JsonPropertyName("Tiers")]
        public string Third { get; set; }
        /// <summary>
        /// Gets or sets the ContractIndex.
        /// </summary>
        [JsonPropertyName("IndiceContrat")]
        public string ContractIndex { get; set; }
        /// <summary>
        /// Gets or sets the Label.
        /// </summary>
        [JsonPropertyName("Libelle")]
        public string Label { get; set; }
        /// <summary>
        /// Gets or sets the StartDate.
        /// </summary>
        [JsonPropertyName("DateDebut")]
        public string StartDate { get; set; }
        /// <summary>
        /// Gets or sets the EndDate.
        /// </summary>
        [JsonPropertyName("DateFin")]
        public string EndDate { get; set; }
        /// <summary>
        /// Gets or sets the Duration.
        /// </summary>
        [JsonPropertyName("Duree")]
        public int Duration { get; set; }
        /// <summary>
        /// Gets or sets the Kind.
        /// </summary>
        [JsonPropertyName("Genre")]
        public string Kind { get; set; }
        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [JsonPropertyName("Type")]
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the Recipient.
        /// </summary>
        [JsonPropertyName("Destinataire")]
        public string Recipient { get; set; }
        /// <summary>
        /// Gets or sets the EngagedSurface.
        /// </summary>
        [JsonPropertyName("SurfaceEngagee")]
        public double EngagedSurface { get; set; }
        /// <summary>
        /// Gets or sets the SignatureDate.
        /// </summary>
        [JsonPropertyName("DateSignature")]
        public DateOnly? SignatureDate { get; set; }
        /// <summary>
        /// Gets or sets the CivcReference.
        /// </summary>
        [JsonPropertyName("RefCivc")]
        public string CivcReference { get; set; }
        /// <summary>
        /// Gets or sets the Nature.
        /// </summary>
        [JsonPropertyName("Nature")]
        public string Nature { get; set; }
        /// <summary>
        /// Gets or sets the Responsible.
        /// </summary>
        [JsonPropertyName("Responsable")]
        public string Responsible { get; set; }
        /// <summary>
        /// Gets or sets the ConfirmationNumber.
        /// </summary>
        [JsonPropertyName("NumConfirmation")]
        public string ConfirmationNumber { get; set; }
        /// <summary>
        /// Gets or sets the IsPermanent.
        /// </summary>
        [JsonPropertyName("Cdi")]
        public bool IsPermanent { get; set; }
        /// <summary>
        /// Gets or sets the Pdf.
        /// </summary>
        [JsonPropertyName("Pdf")]
        public List<long> Pdf { get; set; }
        /// <summary>
        /// Gets or sets the ChecksumPdf.
        /// </summary>
        [JsonPropertyName("ChecksumPdf")]
        public IDictionary<long, string> ChecksumPdf { get; set; }
        /// <summary>
        /// Gets or sets the Press.
        /// </summary>
        [JsonPropertyName("Pressoir")]
        public Third Press { get; set; }
        /// <summary>
        /// Gets or sets the Brorker.
        /// </summary>
        [JsonPropertyName("Courtier")]
        public Third Brorker { get; set; }
        /// <summary>
        /// Gets or sets the InvoicedThirds.
        /// </summary>
        [JsonPropertyName("TiersFactures")]
        public IDictionary<InvoicedThirdType, IList<ContractInvoicedThird>> InvoicedThirds { get; set; }
    }
}
