/*
 * Pairs a harvester with a surface identifier, and PaletteFilter uses it as its "surfaceApports"
 * criterion.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class ApportsSurfaceIdentifier
{
	[JsonPropertyName("livreur")]
	public string? Harvester { get; set; }

	[JsonPropertyName("identSurface")]
	public string? SurfaceIdentifier { get; set; }
}
