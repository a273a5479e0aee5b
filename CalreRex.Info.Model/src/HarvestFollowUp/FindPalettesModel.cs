/*
 * Bundles the PaletteFilter and the PaletteFindOptions of a palette search; either may be omitted
 * and then stays null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class FindPalettesModel
{
	[JsonPropertyName("filter")]
	public PaletteFilter? Filter { get; set; }

	[JsonPropertyName("options")]
	public PaletteFindOptions? Options { get; set; }
}
