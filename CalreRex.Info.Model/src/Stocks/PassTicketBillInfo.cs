/*
 * Models a pass-ticket bill as JSON: a header with identifiers, company, deposit and movement
 * date, and a list of PassTicketBillDetailInfo lines, each naming a deposit, harvester, article,
 * unit and quantity.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Bon de passage : une reprise est créée pour chacune de ses lignes.
    /// </summary>
    public class PassTicketBillInfo
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("identifiantExterne")]
        public string ExternalIdentifier { get; set; }

        [JsonPropertyName("societe")]
        public string Company { get; set; }

        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        /// <summary>
        /// MovementDate is not nullable, so when the JSON omits it, it stays default(DateTime), the
        /// minimum value, rather than null.
        /// </summary>
        [JsonPropertyName("dateMouvement")]
        public DateTime MovementDate { get; set; }

        [JsonPropertyName("lignes")]
        public IList<PassTicketBillDetailInfo> Details { get; set; }
    }

    /// <summary>
    /// Ligne d'un bon de passage.
    /// </summary>
    public class PassTicketBillDetailInfo
    {
        /// <summary>
        /// Each line has its own "depot" key besides the bill's, so a line can name a different
        /// deposit from its bill.
        /// </summary>
        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        [JsonPropertyName("livreur")]
        public string Harvester { get; set; }

        [JsonPropertyName("article")]
        public string Article { get; set; }

        [JsonPropertyName("unite")]
        public string Unit { get; set; }

        [JsonPropertyName("quantite")]
        public decimal Quantity { get; set; }
    }
}
