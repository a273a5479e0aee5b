/*
 * Has the same product, tank and tanks fields as ClassicCompositionFilter, but as its own class.
 * In place of the minimum percentage it has OenoProduct, sent as "produitOeno".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class OenoCompositionFilter
    {
        [JsonPropertyName("produit")]
        public string Product { get; set; }

        [JsonPropertyName("cuve")]
        public string Tank { get; set; }

        [JsonPropertyName("cuves")]
        public IList<string> Tanks { get; set; }

        [JsonPropertyName("produitOeno")]
        public string OenoProduct { get; set; }
    }
}
