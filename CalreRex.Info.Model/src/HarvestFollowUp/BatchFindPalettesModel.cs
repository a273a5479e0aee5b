/*
 * Bundles the filter and the options of a batch search; either may be missing from the JSON and
 * then stays null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class BatchFindPalettesModel
{
	[JsonPropertyName("filter")]
	public BatchPalettesFilter? Filter { get; set; }

	[JsonPropertyName("options")]
	public BatchPalettesFindOptions? Options { get; set; }
}
