using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Base
{

    /// <summary>
    /// Class model for vineyard grape variety
    /// </summary>
    public class VineyardGrapeVarietyInfo
    {
        /// <summary>
        /// Grape variety.
        /// </summary>
        [JsonPropertyName( "cepage" )]
        public string Cepage { get; set; }

        /// <summary>
        /// Adjusted percentage of the grape variety.
        /// </summary>
        [JsonPropertyName( "pourcentEchelle" )]
        public int PourcentageEchelleCru { get; set; }

        /// <summary>
        /// Claim of the grape variety.
        /// </summary>
        [JsonPropertyName( "revendication" )]
        public string Revendication { get; set; }

        /// <summary>
        /// A claim about the purity of the vineyard.
        /// </summary>
        [JsonPropertyName( "cruPur" )]
        public bool CruPur { get; set; }

        /// <summary>
        /// Code of the family.
        /// </summary>
        [JsonPropertyName( "familleCru" )]
        public string FamilleCru { get; set; }
    }
}
