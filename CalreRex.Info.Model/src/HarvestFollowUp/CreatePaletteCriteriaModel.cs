/*
 * Wraps the list of quality criteria under the "criteres" JSON key.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreatePaletteCriteriaModel
{
	[JsonPropertyName("criteres")]
	public IList<PaletteCriterionInfo> Criteria { get; set; } = null!;
}
