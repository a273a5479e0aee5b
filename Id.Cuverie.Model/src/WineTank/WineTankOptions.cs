/*
 * Query options: sort keys read from "tris" as strings, and the "avecAbaques" flag, which is false
 * when omitted.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WineTankOptions
    {
        [JsonPropertyName("tris")]
        public IList<string>? Order { get; set; }

        [JsonPropertyName("avecAbaques")]
        public bool WithAbacus { get; set; }
    }
}
