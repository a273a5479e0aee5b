/*
 * Pairs a batch header of year and center with a concrete List of palette identifiers.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreatePalettesBatchModel
{
	[JsonPropertyName("lot")]
	public BatchPalettesHeaderInfo Batch { get; set; } = null!;

	[JsonPropertyName("palettes")]
	public List<string> Palettes { get; set; } = null!;
}
