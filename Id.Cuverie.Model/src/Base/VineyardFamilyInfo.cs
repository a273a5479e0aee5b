using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Base
{

    /// <summary>
    /// Class model of a vineyard family.
    /// </summary>
    public class VineyardFamilyInfo
    {
        /// <summary>
        /// Code of vineyard family.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }


        /// <summary>
        /// Label of vineyard family.
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// Vineyard grand family code of the vineyard family.
        /// </summary>
        [JsonPropertyName("codeGrandeFamilleCru")]
        public string VineyardGrandFamily { get; set; }

        /// <summary>
        /// Code of the fraction type.
        /// </summary>
        [JsonPropertyName("codeTypeFractionnement")]
        public string FractionType { get; set; }

        /// <summary>
        /// Color of the vineyard family.
        /// </summary>
        [JsonPropertyName("couleur")]
        public string Color { get; set; }

        /// <summary>
        /// Order of tasting.
        /// </summary>
        [JsonPropertyName("ordreDegustation")]
        public string TastingOrder { get; set; }

        /// <summary>
        /// Code of the default site.
        /// </summary>
        [JsonPropertyName("siteDefaut")]
        public string DefaultSite { get; set; }
    }
}
