/*
 * Wraps a single PaletteActionInfo under the "action" JSON key.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreateActionModel
{
	[JsonPropertyName("action")]
	public PaletteActionInfo Action { get; set; } = null!;
}
