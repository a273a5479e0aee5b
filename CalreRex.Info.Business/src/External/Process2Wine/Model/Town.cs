using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.External.Process2Wine.Model
{
    /// <summary>
    /// InseeCode is read separately from the service's own town Code.
    /// </summary>
    public class Town
    {
        /// <summary>
        /// The town code
        /// </summary>
        [JsonPropertyName("code")]
        public string? Code { get; set; }

        /// <summary>
        /// The insee code
        /// </summary>
        [JsonPropertyName("inseeCode")]
        public string? InseeCode { get; set; }

        /// <summary>
        /// The town name
        /// </summary>
        [JsonPropertyName("name")]
        public string? Name { get; set; }

    }
}
