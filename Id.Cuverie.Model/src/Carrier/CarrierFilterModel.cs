/*
 * Wraps a GenericFilterInfo under the JSON key "filter".
 */
using System.Text.Json.Serialization;
using Id.Cuverie.Model.Common;

namespace Id.Cuverie.Model.Carrier
{
    public class CarrierFilterModel
    {
        [JsonPropertyName("filter")]
        public GenericFilterInfo Filter { get; set; }
    }
}
