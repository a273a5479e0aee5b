/*
 * Batch of travel requests, serialized under the JSON key "trajets".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class TravelRequestModel
    {
        [JsonPropertyName("trajets")]
        public IList<TravelRequestInfo> Requests { get; set; }
    }
}
