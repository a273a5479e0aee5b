/*
 * Records one past state of a team composition: the day, the team, the start and optional end
 * time, the headcount, when and by whom it was entered, and the kind of action. Every member
 * carries JsonReadOnly.
 */
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class HarvestTeamCompositionHistory
{
	[JsonPropertyName("date")]
	[JsonReadOnly]
	public DateOnly Date { get; set; }

	[JsonPropertyName("equipe")]
	[JsonReadOnly]
	public string HarvestTeam { get; set; } = null!;

	[JsonPropertyName("heureDebut")]
	[JsonReadOnly]
	public TimeOnly StartTime { get; set; }

	[JsonPropertyName("heureFin")]
	[JsonReadOnly]
	public TimeOnly? EndTime { get; set; }

	/// <summary>
	/// Held as an int here, while HarvestTeamCompositionInfo keeps the same "effectif" as a byte.
	/// </summary>
	[JsonPropertyName("effectif")]
	[JsonReadOnly]
	public int PersonsCount { get; set; }

	[JsonPropertyName("dateHeureSaisie")]
	[JsonReadOnly]
	public DateTime Instant { get; set; }

	[JsonPropertyName("utilisateur")]
	[JsonReadOnly]
	public string? User { get; set; }

	[JsonPropertyName("action")]
	[JsonReadOnly]
	public TeamActionType Action { get; set; }
}
