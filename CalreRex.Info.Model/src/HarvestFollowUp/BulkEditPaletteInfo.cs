/*
 * Describes one palette in a bulk edit: its header fields, the identifier of the palette, and
 * optional criteria, weighing and actions carried alongside.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class BulkEditPaletteInfo : PaletteHeaderInfo
{
	[JsonPropertyName("identifiant")]
	public string Identifier { get; set; } = null!;

	[JsonPropertyName("criteres")]
	public IList<PaletteCriterionInfo>? Criteria { get; set; }

	[JsonPropertyName("pesee")]
	public PaletteWeighingHeaderInfo? Weighing { get; set; }

	[JsonPropertyName("actions")]
	public IList<PaletteActionInfo>? Actions { get; set; }
}
