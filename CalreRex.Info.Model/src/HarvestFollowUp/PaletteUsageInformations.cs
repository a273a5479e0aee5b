/*
 * Holds the usage totals of a weighing: gross and net weight as decimals, crate and palette counts
 * as uint, all zero when omitted.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteUsageInformations
{
	[JsonPropertyName("poidsBrut")]
	public decimal GrossWeight { get; set; }

	[JsonPropertyName("poidsNet")]
	public decimal NetWeight { get; set; }

	[JsonPropertyName("nombreCaisses")]
	public uint CratesCount { get; set; }

	[JsonPropertyName("nombrePalettes")]
	public uint PalettesCount { get; set; }
}
