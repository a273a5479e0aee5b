/*
 * Holds one line of a harvester stock report. The line locates the stock by deposit, location,
 * harvester, year, batch and article, and adds the article's data and the unit. It gives one
 * initial quantity plus three StockQuantityInfo input and output pairs: planned, real and rights.
 * These JSON keys match those of StockMovementInfo.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Ligne d'état de stock d'un livreur.
    /// </summary>
    public class HarvesterStockInfo
    {
        [JsonPropertyName("type")]
        public StockTypeInfo Type { get; set; }

        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        [JsonPropertyName("emplacement")]
        public string Location { get; set; }

        [JsonPropertyName("livreur")]
        public string Harvester { get; set; }

        [JsonPropertyName("annee")]
        public string Year { get; set; }

        [JsonPropertyName("lot")]
        public string Batch { get; set; }

        [JsonPropertyName("article")]
        public string Article { get; set; }

        [JsonPropertyName("donneesArticle")]
        public ArticleInformations ArticleData { get; set; }

        /// <summary>
        /// InitialQuantity is a single decimal, while the other three quantities each split into
        /// input and output; nothing here combines them into a balance.
        /// </summary>
        [JsonPropertyName("quantiteInitiale")]
        public decimal InitialQuantity { get; set; }

        [JsonPropertyName("quantitePrevue")]
        public StockQuantityInfo PlannedQuantity { get; set; }

        [JsonPropertyName("quantiteReelle")]
        public StockQuantityInfo RealQuantity { get; set; }

        [JsonPropertyName("droits")]
        public StockQuantityInfo Warrants { get; set; }

        [JsonPropertyName("unite")]
        public string Unit { get; set; }

        /// <summary>
        /// An absent key leaves this list null rather than empty.
        /// </summary>
        [JsonPropertyName("identifiantsMouvements")]
        public IList<string> MovementsIdentifiers { get; set; }
    }

    /// <summary>
    /// Entrées et sorties d'une quantité de stock.
    /// </summary>
    public class StockQuantityInfo
    {
        /// <summary>
        /// Both quantities default to 0 when omitted, so a line given only an input still has
        /// OutputQuantity 0.
        /// </summary>
        [JsonPropertyName("entree")]
        public decimal InputQuantity { get; set; }

        [JsonPropertyName("sortie")]
        public decimal OutputQuantity { get; set; }
    }

    /// <summary>
    /// Article d'une ligne de stock.
    /// </summary>
    public class ArticleInformations
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        [JsonPropertyName("famille")]
        public string Family { get; set; }

        [JsonPropertyName("libelleFamille")]
        public string FamilyLabel { get; set; }

        [JsonPropertyName("nature")]
        public string Nature { get; set; }

        [JsonPropertyName("stade")]
        public string Stage { get; set; }

        [JsonPropertyName("libelleStade")]
        public string StageLabel { get; set; }
    }
}
