/*
 * Wraps a GenericFilterInfo under the JSON key "filter".
 */
using System.Text.Json.Serialization;
using Id.Cuverie.Model.Common;

namespace Id.Cuverie.Model.Driver
{
    public class DriverFilterModel
    {
        [JsonPropertyName("filter")]
        public GenericFilterInfo filter { get; set; }
    }
}
