using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents a company bank account (CompanyBankAccount)
    /// </summary>
    public class CompanyBankAccountInfo
    {
        /// <summary>
        /// Gets or sets the company of this account
        /// </summary>
        [JsonPropertyName("societe")]
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the counter
        /// </summary>
        [JsonPropertyName("compteur")]
        public int Counter { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [JsonPropertyName("description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the Rib (french bank account details)
        /// </summary>
        [JsonPropertyName("rib")]
        public RibInfo Rib { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if this bank account is the company's default account
        /// </summary>
        [JsonPropertyName("defautSociete")]
        public bool IsCompanyDefault { get; set; }

        /// <summary>
        /// Gets or sets the recipient 
        /// </summary>
        [JsonPropertyName("destinataire")]
        public string Recipient { get; set; }

        /// <summary>
        /// Gets or sets the billing model
        /// </summary>
        [JsonPropertyName("modele")]
        public string BillingModel { get; set; }

        /// <summary>
        /// Gets or sets the Rib ventilation criteria
        /// </summary>
        [JsonPropertyName("ventilation")]
        public string RibVentilation { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if this account is the default account for the given company, model and ventilation 
        /// </summary>
        [JsonPropertyName("defautAssociation")]
        public bool IsDefaultForData { get; set; }

        /// <summary>
        /// Gets or sets the creation trace
        /// </summary>
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        /// <summary>
        /// Gets or sets the modification trace
        /// </summary>
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
