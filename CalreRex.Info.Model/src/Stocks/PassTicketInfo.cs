/*
 * Extends PassTicketHeaderInfo, so its JSON has the header keys as well as these;
 * UpdatePassTicketModel carries one under "reprise". When a value is serialized through a
 * PassTicketHeaderInfo-typed reference, System.Text.Json writes only the header properties.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Reprise (laissez-passer) enregistrée.
    /// </summary>
    public class PassTicketInfo : PassTicketHeaderInfo
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("typeDocument")]
        public string DocumentType { get; set; }

        [JsonPropertyName("numeroDocument")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// PhysicalArticle and PhysicalQuantity pair with the inherited DutyArticle and
        /// DutyQuantity.
        /// </summary>
        [JsonPropertyName("articlePhysique")]
        public string PhysicalArticle { get; set; }

        [JsonPropertyName("quantitePhysique")]
        public decimal PhysicalQuantity { get; set; }

        [JsonPropertyName("observations")]
        public string Observations { get; set; }

        [JsonPropertyName("identifiantFacture")]
        public string InvoiceIdentifier { get; set; }
    }
}
