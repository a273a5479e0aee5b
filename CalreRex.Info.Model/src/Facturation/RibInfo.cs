using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents french bank account details (RIB)
    /// </summary>
    public class RibInfo
    {
        /// <summary>
        /// Gets or sets the counter
        /// </summary>
        [JsonPropertyName("compteur")]
        public int Counter { get; set; }

        /// <summary>
        /// Gets or sets the bank's label
        /// </summary>
        [JsonPropertyName("banque")]
        public string Bank { get; set; }

        /// <summary>
        /// Gets or sets the first line of the bank's address
        /// </summary>
        [JsonPropertyName("domiciliation1")]
        public string Domiciliation1 { get; set; }

        /// <summary>
        /// Gets or sets the second line of the bank's address
        /// </summary>
        [JsonPropertyName("domiciliation2")]
        public string Domiciliation2 { get; set; }

        /// <summary>
        /// Gets or sets the bank's code
        /// </summary>
        [JsonPropertyName("codeBanque")]
        public string BankCode { get; set; }

        /// <summary>
        /// Gets or sets the account's guichet
        /// </summary>
        [JsonPropertyName("codeGuichet")]
        public string Guichet { get; set; }

        /// <summary>
        /// Gets or sets the account number
        /// </summary>
        [JsonPropertyName("numeroCompte")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the account's key
        /// </summary>
        [JsonPropertyName("cle")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the first line of the IBAN
        /// </summary>
        [JsonPropertyName("iban1")]
        public string Iban1 { get; set; }

        /// <summary>
        /// Gets or sets the second line of the IBAN
        /// </summary>
        [JsonPropertyName("iban2")]
        public string Iban2 { get; set; }

        /// <summary>
        /// Gets or sets the third line of the IBAN
        /// </summary>
        [JsonPropertyName("iban3")]
        public string Iban3 { get; set; }

        /// <summary>
        /// Gets or sets the bank's identifier
        /// </summary>
        [JsonPropertyName("numeroVirement")]
        public string BankTransferNumber { get; set; }

        /// <summary>
        /// Gets or sets the bank direct debit identifier
        /// </summary>
        [JsonPropertyName("numeroPrelevement")]
        public string BankDirectDebitNumber { get; set; }

        /// <summary>
        /// Gets or sets the bank LCR number
        /// </summary>
        [JsonPropertyName("NumeroLcr")]
        public string LcrNumber { get; set; }

        /// <summary>
        /// Gets or sets the creditor's identifier
        /// </summary>
        [JsonPropertyName("identifiantCreancier")]
        public string CreditorIdentifier { get; set; }
    }
}
