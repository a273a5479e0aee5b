/*
 * Records, for a date and optionally a team, whether palette data and weighings are locked; null
 * flags stay distinct from false.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class HarvestFollowUpLockInfo
{
	[JsonPropertyName("date")]
	public DateTime Date { get; set; }

	[JsonPropertyName("equipe")]
	public string? HarvestTeam { get; set; }

	[JsonPropertyName("donneesPaletteBloquees")]
	public bool? PalettesDataLocked { get; set; }

	[JsonPropertyName("peseesBloquees")]
	public bool? WeightInformationsLocked { get; set; }
}
