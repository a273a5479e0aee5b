/*
 * One composition line for a product: line type, tiers, vineyard classification fields, grape
 * variety and colour, fraction type, origin, year, marc, parcel and lot numbers, and a share as a
 * percentage. Every field but the two percentages is a string.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class ClassicCompositionInfo
    {
        [JsonPropertyName("produit")]
        public string Produit { get; set; }

        [JsonPropertyName("typeLigne")]
        public string TypeLigne { get; set; }

        [JsonPropertyName("typeTiers")]
        public string TypeTiers { get; set; }

        [JsonPropertyName("tiers")]
        public string Tiers { get; set; }

        [JsonPropertyName("grandeFamilleCru")]
        public string GrandeFamilleCru { get; set; }

        [JsonPropertyName("familleCru")]
        public string FamilleCru { get; set; }

        [JsonPropertyName("region")]
        public string Region { get; set; }

        [JsonPropertyName("cru")]
        public string Cru { get; set; }

        [JsonPropertyName("cepage")]
        public string Cepage { get; set; }

        [JsonPropertyName("couleur")]
        public string Couleur { get; set; }

        /// <summary>
        /// The JSON key "echelleCru" maps to the int PourcentEchelleCru. System.Text.Json rejects a
        /// fractional number such as 95.5 for an int property.
        /// </summary>
        [JsonPropertyName("echelleCru")]
        public int PourcentEchelleCru { get; set; }

        [JsonPropertyName("typeFraction")]
        public string TypeFraction { get; set; }

        [JsonPropertyName("origine")]
        public string Origine { get; set; }

        /// <summary>
        /// The year is a string, so a value like "2020" is not checked as a number.
        /// </summary>
        [JsonPropertyName("annee")]
        public string Annee { get; set; }

        [JsonPropertyName("numeroMarc")]
        public string NumeroMarc { get; set; }

        [JsonPropertyName("observations")]
        public string Observations { get; set; }

        [JsonPropertyName("revendication")]
        public string Revendication { get; set; }

        [JsonPropertyName("numParcelle")]
        public string NumeroParcelle { get; set; }

        [JsonPropertyName("numeroLot")]
        public string NumeroLot { get; set; }

        /// <summary>
        /// This share is a double, unlike the int scale percentage above.
        /// </summary>
        [JsonPropertyName("pourcent")]
        public double Pourcentage { get; set; }
    }
}
