/*
 * Holds a vintage read from JSON, mapping its code and color fields to nullable strings; it has no
 * name field.
 */
using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.External.Process2Wine.Model
{
    public class Vintage
    {
        /// <summary>
        /// Vintage Code
        /// </summary>
        [JsonPropertyName("code")]
        public string? Code { get; set; }

        [JsonPropertyName("color")]
        public string? Color { get; set; }
    }
}
