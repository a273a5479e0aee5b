/*
 * Holds a farm read from JSON, mapping its code and name fields to nullable strings.
 */
using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.External.Process2Wine.Model
{
    public class Farm
    {
        /// <summary>
        /// Farm Code
        /// </summary>
        [JsonPropertyName("code")]
        public string? Code { get; set; }

        [JsonPropertyName("name")]
        public string? Name { get; set; }
    }
}
