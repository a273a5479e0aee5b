/*
 * Holds the palettes of one bulk edit; null! only silences warnings, and a missing key still
 * leaves null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class BulkEditPalettesModel
{
	[JsonPropertyName("palettes")]
	public IList<BulkEditPaletteInfo> Palettes { get; set; } = null!;
}
