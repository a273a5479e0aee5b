using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Base
{

    /// <summary>
    /// Class model of a vineyard.
    /// </summary>
    public class VineyardInfo 
    {
        /// <summary>
        /// Code of the vineyard
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Label.
        /// </summary>
        [JsonPropertyName( "libelle" )]
        public string Libelle { get; set; }

        /// <summary>
        /// Family of the vineyard.
        /// </summary>
        [JsonPropertyName( "codeFamilleCru" )]
        public string CodeFamilleCru { get; set; }

        /// <summary>
        /// Region code of the vineyard.
        /// </summary>
        [JsonPropertyName( "codeRegion" )]
        public string CodeRegion { get; set; }

        /// <summary>
        /// Department code of the vineyard.
        /// </summary>
        [JsonPropertyName( "codeDepartement" )]
        public string CodeDepartement { get; set; }

        /// <summary>
        /// Order of tasting.
        /// </summary>
        [JsonPropertyName( "ordreDegustation" )]
        public string OrdreDegustation { get; set; } 

        /// <summary>
        /// List of grape varieties for this vineyard.
        /// </summary>
        [JsonPropertyName( "donneesCepage" )]
        public IList<VineyardGrapeVarietyInfo> DonneesCepage { get; set; } = default!;

    }
}
