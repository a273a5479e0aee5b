/*
 * Gives each palette identifier its own action; each Tuple appears in JSON as an object with Item1
 * and Item2.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class CreateActionsOnPalettesModel
{
	[JsonPropertyName("data")]
	public IList<Tuple<string, PaletteActionInfo>> Data { get; set; } = null!;

	[JsonPropertyName("creerLot")]
	public bool CreateBatch { get; set; }
}
