/*
 * Describes the composition of a team on one date: its times, headcount and active flag, the entry
 * metadata, and a History list of HarvestTeamCompositionHistory entries. Identifier, ActiveData,
 * Instant, User and History carry JsonReadOnly, while the others are plain properties.
 */
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class HarvestTeamCompositionInfo
{
	[JsonPropertyName("identifiant")]
	[JsonReadOnly]
	public string? Identifier { get; set; }

	[JsonPropertyName("annee")]
	public string? HarvestYear { get; set; }

	[JsonPropertyName("date")]
	public DateOnly Date { get; set; }

	[JsonPropertyName("equipe")]
	public string HarvestTeam { get; set; } = null!;

	[JsonPropertyName("heureDebut")]
	public TimeOnly StartTime { get; set; }

	[JsonPropertyName("heureFin")]
	public TimeOnly? EndTime { get; set; }

	/// <summary>
	/// A byte limits the headcount to 0 through 255, so a larger or negative JSON number fails
	/// deserialization.
	/// </summary>
	[JsonPropertyName("effectif")]
	public byte PersonsCount { get; set; }

	[JsonPropertyName("actif")]
	[JsonReadOnly]
	public bool ActiveData { get; set; }

	[JsonPropertyName("dateHeureSaisie")]
	[JsonReadOnly]
	public DateTime Instant { get; set; }

	[JsonPropertyName("utilisateur")]
	[JsonReadOnly]
	public string? User { get; set; }

	[JsonPropertyName("historique")]
	[JsonReadOnly]
	public IList<HarvestTeamCompositionHistory>? History { get; set; }
}
