/*
 * Two nullable flags for a batch search, one for palettes and one for actions, so null stays
 * distinct from an explicit false.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class BatchPalettesFindOptions
{
	[JsonPropertyName("palettes")]
	public bool? WithPalettes { get; set; }

	[JsonPropertyName("actions")]
	public bool? WithActions { get; set; }
}
