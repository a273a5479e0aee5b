/*
 * Holds one unit-of-measure record for System.Text.Json; each C# property is bound by
 * JsonPropertyName to a French JSON field, so renaming a property leaves the JSON unchanged while
 * editing an attribute string changes the wire name.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Articles
{
    public class UnitInfo
    {
        [JsonPropertyName("code")] public string Code { get; set; }
        [JsonPropertyName("libelle")] public string Label { get; set; }
        [JsonPropertyName("libelleReduit")] public string ShortLabel { get; set; }
        /// <summary>
        /// Declared as short, so a JSON number outside -32768 to 32767 makes deserialization throw.
        /// </summary>
        [JsonPropertyName("nbDecimales")] public short DecimalsCount { get; set; }
        [JsonPropertyName("actif")] public bool ActiveData { get; set; }
        [JsonPropertyName("ordre")] public long Order { get; set; }
        [JsonPropertyName("traceCreation")] public string CreationTrace { get; set; }
        [JsonPropertyName("traceModification")] public string ModificationTrace { get; set; }
    }

}
