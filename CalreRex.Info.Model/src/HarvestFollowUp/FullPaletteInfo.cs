/*
 * Extends PaletteInfo with its criteria, one weighing summary with usage totals, and the list of
 * all weighings under "historiquePesees".
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class FullPaletteInfo : PaletteInfo
{
	[JsonPropertyName("criteres")]
	public IList<PaletteCriterionInfo>? Criteria { get; set; }

	[JsonPropertyName("pesee")]
	public PaletteWeighingInformations? Weighing { get; set; }

	[JsonPropertyName("historiquePesees")]
	public IList<PaletteWeighingInfo>? AllWeighings { get; set; }
}
