/*
 * Carries just the palette code under the "paletteCode" key.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class OpticalSortTriggerModel
{
	[JsonPropertyName("paletteCode")]
	public string? PaletteCode { get; set; }
}
