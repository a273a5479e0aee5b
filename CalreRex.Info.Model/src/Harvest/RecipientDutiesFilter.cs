using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Recipient commitment filter
    /// </summary>
    public class RecipientDutiesFilter
    {
        /// <summary>
        /// Year
        /// </summary>
        [JsonPropertyName("annee")]
        public string Year { get; set; }


        /// <summary>
        /// Company
        /// </summary>
        [JsonPropertyName("societe")]
        public string Company { get; set; }


        /// <summary>
        /// Track level
        /// </summary>
        [JsonPropertyName("niveau")]
        [DefaultValue(TrackLevelType.Family)]
        [Description("0: by product, 1: by family (default)")]
        public TrackLevelType TrackLevel { get; set; } = TrackLevelType.Family;


        /// <summary>
        /// Harvesters
        /// </summary>
        [JsonPropertyName("livreurs")]
        public IList<string> Harvesters { get; set; }


        /// <summary>
        /// Recipients
        /// </summary>
        [JsonPropertyName("destinataires")]
        public IList<string> Recipients { get; set; }


        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public RecipientDutiesFilter() { }
    }
}
