/*
 * Pairs one PaletteActionInfo with the palette identifiers it targets; CreateBatch is false when
 * the JSON omits "creerLot".
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreateActionOnMultiplePalettesModel
{
	[JsonPropertyName("palettes")]
	public IList<string> Palettes { get; set; } = null!;

	[JsonPropertyName("action")]
	public PaletteActionInfo Action { get; set; } = null!;

	[JsonPropertyName("creerLot")]
	public bool CreateBatch { get; set; }
}
