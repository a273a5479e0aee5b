/*
 * Holds an appellation read from JSON, mapping its code, name and color fields to nullable
 * strings.
 */
using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.External.Process2Wine.Model
{
    public class Appellation
    {
        /// <summary>
        /// Appellation Code
        /// </summary>
        [JsonPropertyName("code")]
        public string? Code { get; set; }

        [JsonPropertyName("name")]
        public string? Name { get; set; }

        [JsonPropertyName("color")]
        public string? Color { get; set; }

    }
}
