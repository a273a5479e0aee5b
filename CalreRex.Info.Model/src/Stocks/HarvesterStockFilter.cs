/*
 * Carries the filters of a harvester stock report as JSON: company, stock type, deposit, a year
 * range, a date range, and lists of locations, harvesters, excluded harvesters, articles, batches
 * and ignored bills. It has no logic, so an omitted key leaves its property null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Filtres de l'état de stock des livreurs.
    /// </summary>
    public class HarvesterStockFilter
    {
        [JsonPropertyName("societe")]
        public string Company { get; set; }

        /// <summary>
        /// "DRT" for the duty stock, anything else for the physical stock.
        /// </summary>
        [JsonPropertyName("typeStock")]
        public string StockType { get; set; }

        [JsonPropertyName("depot")]
        public string Deposit { get; set; }

        /// <summary>
        /// MinYear and MaxYear are strings, so any ordering between them is text order: "2024"
        /// sorts before "999".
        /// </summary>
        [JsonPropertyName("anneeMin")]
        public string MinYear { get; set; }

        [JsonPropertyName("anneeMax")]
        public string MaxYear { get; set; }

        /// <summary>
        /// StartDate and EndDate stay null when the key is missing or set to JSON null.
        /// </summary>
        [JsonPropertyName("dateDebut")]
        public DateTime? StartDate { get; set; }

        [JsonPropertyName("dateFin")]
        public DateTime? EndDate { get; set; }

        [JsonPropertyName("emplacements")]
        public IList<string> Locations { get; set; }

        [JsonPropertyName("livreurs")]
        public IList<string> Harvesters { get; set; }

        [JsonPropertyName("livreursExclus")]
        public IList<string> ExcludedHarvesters { get; set; }

        [JsonPropertyName("articles")]
        public IList<string> Articles { get; set; }

        [JsonPropertyName("lots")]
        public IList<string> Batches { get; set; }

        [JsonPropertyName("bonsIgnores")]
        public IList<string> IgnoredBills { get; set; }
    }
}
