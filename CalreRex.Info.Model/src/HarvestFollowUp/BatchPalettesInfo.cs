/*
 * Extends the year and center header of a palette batch with its identifier and its palettes,
 * given either as bare identifiers or as full PaletteInfo objects.
 */
using CalreRex.Info.Model.Base;
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class BatchPalettesInfo : BatchPalettesHeaderInfo
{
	/// <summary>
	/// Optionnelle. Identifiant du lot, en lecture seule.
	/// </summary>
	[JsonPropertyName("identifiant")]
	[JsonReadOnly]
	public string? Identifier { get; set; }

	[JsonPropertyName("idtsPalettes")]
	public IList<string>? PalettesIdentifiers { get; set; }

	[JsonPropertyName("palettes")]
	public IList<PaletteInfo>? Palettes { get; set; }
}
