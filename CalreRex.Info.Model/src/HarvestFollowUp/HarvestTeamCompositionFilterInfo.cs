/*
 * Filters team compositions by year, plus optional teams, user, date range and active state.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class HarvestTeamCompositionFilterInfo
{
	/// <summary>
	/// Year must appear in the JSON or deserialization throws, and required forces callers to set
	/// it in object initializers.
	/// </summary>
	[JsonPropertyName("annee")]
	[JsonRequired]
	public required string Year { get; set; }

	[JsonPropertyName("equipes")]
	public IEnumerable<string>? Teams { get; set; }

	[JsonPropertyName("utilisateur")]
	public string? User { get; set; }

	[JsonPropertyName("dateDebut")]
	public DateOnly? FromDate { get; set; }

	[JsonPropertyName("dateFin")]
	public DateOnly? ToDate { get; set; }

	[JsonPropertyName("actif")]
	public bool? IsActive { get; set; }
}
