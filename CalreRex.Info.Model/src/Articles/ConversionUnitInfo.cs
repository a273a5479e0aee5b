using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Articles
{
	/// <summary>
	/// Unit to unit conversion with the same rule as ConversionArticleInfo: quantity times
	/// Multiplier divided by Divider, so 5 with multiplier 1000 and divider 1 gives 5000. A zero
	/// Divider gives infinity or NaN in double arithmetic.
	/// </summary>
	public class ConversionUnitInfo
 	{
        /// <summary>
        /// Unit code from which to convert
        /// </summary>
        [JsonPropertyName("source")]
        public string SourceUnit { get; set; }

        /// <summary>
        /// Unit code to which to convert
        /// </summary>
        [JsonPropertyName("destination")]
        public string DestinationUnit { get; set; }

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
