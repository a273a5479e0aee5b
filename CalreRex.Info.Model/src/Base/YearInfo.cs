/*
 * Holds a single year as text, under the JSON name "Annee".
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
	public class YearInfo
 	{
        [JsonPropertyName("Annee")]
        public string Year { get; set; }
    }
}
