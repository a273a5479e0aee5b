/*
 * Composition filter by product, by one tank or a list of tanks, and by an optional minimum
 * percentage.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class ClassicCompositionFilter
    {
        [JsonPropertyName("produit")]
        public string Product { get; set; }

        [JsonPropertyName("cuve")]
        public string Tank { get; set; }

        [JsonPropertyName("cuves")]
        public IList<string> Tanks { get; set; }

        /// <summary>
        /// Nullable, so an absent "minPourcent" stays null rather than becoming 0.
        /// </summary>
        [JsonPropertyName("minPourcent")]
        public double? MinimumPourcent { get; set; }
    }
}
