using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Recipient commitment
    /// </summary>
    public class RecipientDutiesInfo
    {
        /// <summary>
        /// Harvester
        /// </summary>
        [JsonPropertyName("livreur")]
        public string Harvester { get; set; }


        /// <summary>
        /// Commitment rule
        /// </summary>
        [JsonPropertyName("regle")]
        public string CommitmentRule { get; set; }


        /// <summary>
        /// Recipient
        /// </summary>
        [JsonPropertyName("destinataire")]
        public string Recipient { get; set; }


        /// <summary>
        /// Commitment type
        /// </summary>
        [JsonPropertyName("type")]
        public string CommitmentType { get; set; }


        /// <summary>
        /// Product family
        /// </summary>
        [JsonPropertyName("famille")]
        public string ProductFamily { get; set; }


        /// <summary>
        /// Product
        /// </summary>
        [JsonPropertyName("produit")]
        public string Product { get; set; }


        /// <summary>
        /// Ranking
        /// </summary>
        [JsonPropertyName("classement")]
        public string? Ranking { get; set; }


        /// <summary>
        /// Corrected area
        /// </summary>
        [JsonPropertyName("surfaceCorrigee")]
        public double Area { get; set; }


        /// <summary>
        /// Situation
        /// </summary>
        [JsonPropertyName("situation")]
        public HarvestSituationInfo Situation { get; set; }
    }
}
