/*
 * Tank query criteria in which every member is nullable. Null marks a criterion the JSON left out,
 * distinct from false or an empty string.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WineTankFilter
    {
        [JsonPropertyName("active")]
        public bool? Active { get; set; }

        [JsonPropertyName("fictive")]
        public bool? Fictive { get; set; }

        [JsonPropertyName("site")]
        public string? Site { get; set; }

        [JsonPropertyName("lieu")]
        public string? Location { get; set; }

        [JsonPropertyName("codeBarre")]
        public string? Barcode { get; set; }

        /// <summary>
        /// WineTanks is read from "cuves" and holds tank codes as strings. Null and an empty list
        /// are different states.
        /// </summary>
        [JsonPropertyName("cuves")]
        public IList<string>? WineTanks { get; set; }
    }
}
