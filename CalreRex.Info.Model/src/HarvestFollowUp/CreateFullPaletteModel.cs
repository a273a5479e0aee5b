/*
 * Gathers a palette header with optional criteria, actions and weighing; Palette is declared
 * non-null, yet a body without "palette" still leaves it null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreateFullPaletteModel
{
	[JsonPropertyName("palette")]
	public PaletteHeaderInfo Palette { get; set; } = null!;

	[JsonPropertyName("criteres")]
	public IList<PaletteCriterionInfo>? Criteria { get; set; }

	[JsonPropertyName("actions")]
	public IList<PaletteActionInfo>? Actions { get; set; }

	[JsonPropertyName("pesee")]
	public PaletteWeighingHeaderInfo? Weighing { get; set; }
}
