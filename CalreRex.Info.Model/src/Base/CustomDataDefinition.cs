/*
 * One custom-data slot: its number, an active flag and its label. Unlike most info classes here,
 * its JSON names are capitalized.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    public class CustomDataDefinition
    {
        [JsonPropertyName("NumeroParticularite")]
        public int CustomDataNumber { get; set; }
        [JsonPropertyName("Actif")]
        public bool Active { get; set; }
        [JsonPropertyName("Libelle")]
        public string Label { get; set; }
    }
}
