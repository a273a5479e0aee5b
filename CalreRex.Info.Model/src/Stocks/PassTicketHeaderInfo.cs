/*
 * Holds the entered fields of a pass ticket, which PassTicketInfo extends with stored identifiers
 * and physical data. Every property is plain data: an omitted quantity reads as 0 and an omitted
 * flag as false.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Données saisies d'une reprise (laissez-passer) ; le numéro et l'identifiant sont attribués à la création.
    /// </summary>
    public class PassTicketHeaderInfo
    {
        [JsonPropertyName("societe")]
        public string Company { get; set; }

        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        /// <summary>
        /// Date is nullable, unlike the MovementDate of PassTicketBillInfo, so null is a valid
        /// state for a header.
        /// </summary>
        [JsonPropertyName("dateReprise")]
        public DateTime? Date { get; set; }

        [JsonPropertyName("livreur")]
        public string Harvester { get; set; }

        [JsonPropertyName("articleDroit")]
        public string DutyArticle { get; set; }

        [JsonPropertyName("quantiteDroit")]
        public decimal DutyQuantity { get; set; }

        [JsonPropertyName("referenceExterne")]
        public string ExternalReference { get; set; }

        [JsonPropertyName("nePasDeduire")]
        public bool AvoidDeduction { get; set; }

        [JsonPropertyName("identifiantGroupe")]
        public string GroupIdentifier { get; set; }
    }
}
