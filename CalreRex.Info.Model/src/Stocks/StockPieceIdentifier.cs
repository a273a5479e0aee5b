using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Identifiant d'une pièce de stock, courant ou externe.
    /// </summary>
    public class StockPieceIdentifier
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("type")]
        public StockIdentifierType IdentifierType { get; set; }
    }
}
