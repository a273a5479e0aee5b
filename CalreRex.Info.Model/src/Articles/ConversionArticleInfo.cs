using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Articles
{
	/// <summary>
	/// Article to article conversion. A quantity converts as quantity times Multiplier divided by
	/// Divider, for example 10 with multiplier 3 and divider 2 gives 15. A Divider of zero yields
	/// infinity or NaN in double arithmetic, so consumers must guard against it.
	/// </summary>
	public class ConversionArticleInfo
 	{
        /// <summary>
        /// Article code from which to convert
        /// </summary>
        [JsonPropertyName("source")]
        public string SourceArticle { get; set; }

        /// <summary>
        /// Article code to which to convert
        /// </summary>
        [JsonPropertyName("destination")]
        public string DestinationArticle { get; set; }

        /// <summary>
        /// Conversion value multiplier
        /// </summary>
        [JsonPropertyName("multiplicateur")]
        public double Multiplier { get; set; }

        /// <summary>
        /// Conversion value divider
        /// </summary>
        [JsonPropertyName("diviseur")]
        public double Divider { get; set; }

        /// <summary>
		/// Trace for creation of the element in database
		/// </summary>
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        /// <summary>
        /// Trace of the last modification of the element in database
        /// </summary>
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
