/*
 * Combines a WineTankFilter with WineTankOptions under the JSON keys "filter" and "options".
 * Either is null when omitted.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System.Text.Json.Serialization;

    public class WineTankFilterModel
    {
        [JsonPropertyName("filter")]
        public WineTankFilter Filter { get; set; }

        [JsonPropertyName("options")]
        public WineTankOptions Options { get; set; }
    }
}
