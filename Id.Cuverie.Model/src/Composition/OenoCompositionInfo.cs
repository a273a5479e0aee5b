/*
 * One composition line: product and tank codes, line type, component product, product lot number,
 * tank volume, quantity and a tiers code.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class OenoCompositionInfo
    {
        [JsonPropertyName("codeProduit")]
        public string CodeProduit { get; set; }

        [JsonPropertyName("codeCuve")]
        public string CodeCuve { get; set; }

        [JsonPropertyName("typeLigne")]
        public string TypeLigne { get; set; }

        [JsonPropertyName("codeProduitComposant")]
        public string CodeProduitComposant { get; set; }

        [JsonPropertyName("numeroLotProduit")]
        public string NumeroLotProduit { get; set; }

        /// <summary>
        /// Volume and quantity are doubles, and each is left at 0 when the JSON omits it.
        /// </summary>
        [JsonPropertyName("volumeCuve")]
        public double VolumeCuve { get; set; }

        [JsonPropertyName("quantite")]
        public double Quantite { get; set; }

        [JsonPropertyName("codeTiers")]
        public string CodeTiers { get; set; }
    }
}
