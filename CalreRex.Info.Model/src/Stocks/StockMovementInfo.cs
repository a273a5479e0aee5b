/*
 * Holds one line of a stock movement piece; StockMovementsPiece lists these under "mouvements".
 * The line names where and what moved, with its quantity and unit and optional external and
 * shipping-client data. It has no date of its own, so the piece's MovementDate is the only one it
 * has.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Ligne de mouvement de stock.
    /// </summary>
    public class StockMovementInfo
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("identifiantPiece")]
        public string BillIdentifier { get; set; }

        /// <summary>
        /// uint rejects negatives: a JSON value of -1 makes System.Text.Json throw instead of
        /// storing it.
        /// </summary>
        [JsonPropertyName("numeroLigne")]
        public uint LineNumber { get; set; }

        [JsonPropertyName("codeMouvement")]
        public string MovementCode { get; set; }

        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        [JsonPropertyName("emplacement")]
        public string Location { get; set; }

        [JsonPropertyName("livreur")]
        public string Harvester { get; set; }

        [JsonPropertyName("article")]
        public string Article { get; set; }

        [JsonPropertyName("lot")]
        public string Batch { get; set; }

        [JsonPropertyName("annee")]
        public string Year { get; set; }

        [JsonPropertyName("quantite")]
        public decimal Quantity { get; set; }

        [JsonPropertyName("unite")]
        public string Unit { get; set; }

        /// <summary>
        /// This is nullable, so a missing external line number stays null and can be told apart
        /// from 0.
        /// </summary>
        [JsonPropertyName("numeroLigneExterne")]
        public uint? ExternalLingeNumber { get; set; }

        [JsonPropertyName("codeClientExpedition")]
        public string ShippingClientCode { get; set; }

        [JsonPropertyName("nomClientExpedition")]
        public string ShippingClientName { get; set; }
    }
}
