/*
 * Wraps one weighing header under the "pesee" JSON key.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreatePaletteWeighingModel
{
	[JsonPropertyName("pesee")]
	public PaletteWeighingHeaderInfo Weighing { get; set; } = null!;
}
