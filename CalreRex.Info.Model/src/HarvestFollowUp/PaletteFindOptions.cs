/*
 * Four nullable flags for a palette search, covering actions, weighings, criteria and history, so
 * null stays distinct from false.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteFindOptions
{
	[JsonPropertyName("actions")]
	public bool? WithActions { get; set; }

	[JsonPropertyName("pesees")]
	public bool? WithWeighings { get; set; }

	[JsonPropertyName("criteres")]
	public bool? WithCriteria { get; set; }

	[JsonPropertyName("historique")]
	public bool? UseHistory { get; set; }
}
