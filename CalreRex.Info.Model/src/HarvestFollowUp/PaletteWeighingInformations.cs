/*
 * Pairs a weighing with its usage totals; both are optional and stay null when missing.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteWeighingInformations
{
	[JsonPropertyName("pesee")]
	public PaletteWeighingInfo? Weighing { get; set; }

	[JsonPropertyName("utilisation")]
	public PaletteUsageInformations? Usage { get; set; }
}
