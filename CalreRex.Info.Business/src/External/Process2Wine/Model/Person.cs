using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.External.Process2Wine.Model
{
    /// <summary>
    /// A person of an intake ticket (farmer, supplier, customer): code and name from the JSON.
    /// </summary>
    public class Person
    {
        [JsonPropertyName("code")]
        public string? Code { get; set; }

        [JsonPropertyName("name")]
        public string? Name { get; set; }
    }
}
