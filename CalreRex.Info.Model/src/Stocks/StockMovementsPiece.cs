/*
 * Groups stock movements under one piece. It holds the identifiers, company, document type and
 * number, stock type, deposit, model and label, along with creation and modification traces. Its
 * single MovementDate serves all of its StockMovementInfo lines.
 */
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Pièce de mouvements de stock et ses lignes.
    /// </summary>
    public class StockMovementsPiece
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("identifiantExterne")]
        public string ExternalIdentifier { get; set; }

        [JsonPropertyName("societe")]
        public string Company { get; set; }

        [JsonPropertyName("typeDocument")]
        public string DocumentType { get; set; }

        [JsonPropertyName("numeroDocument")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// "PHY" for the physical stock, "DRT" for the duty stock.
        /// </summary>
        [JsonPropertyName("typeStock")]
        public string StockType { get; set; }

        /// <summary>
        /// The piece's Deposit and each line's Deposit are separate values, and nothing here forces
        /// them to match.
        /// </summary>
        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        [JsonPropertyName("modele")]
        public string Model { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// This date is not nullable, so an omitted date becomes default(DateTime), the minimum
        /// value.
        /// </summary>
        [JsonPropertyName("dateMouvement")]
        public DateTime MovementDate { get; set; }

        /// <summary>
        /// An omitted key leaves Movements null rather than empty; when the key is present,
        /// System.Text.Json fills this IList&lt;T&gt; property with a List&lt;T&gt;.
        /// </summary>
        [JsonPropertyName("mouvements")]
        public IList<StockMovementInfo> Movements { get; set; }

        [JsonReadOnly]
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        [JsonReadOnly]
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
