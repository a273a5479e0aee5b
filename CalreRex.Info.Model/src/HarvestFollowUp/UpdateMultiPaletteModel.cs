/*
 * Updates several palettes at once, each as a string paired with a header; the Tuple is serialized
 * as Item1 and Item2.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class UpdateMultiPaletteModel {
    [JsonPropertyName("palettes")]
    public IList<Tuple<string, PaletteHeaderInfo>>? Palettes { get; set; }
}
