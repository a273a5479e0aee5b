/*
 * Identifies one access right by identifier, profile and data code, all three nullable strings.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class DataAccessRightHeaderInfo
{
	[JsonPropertyName("identifiant")]
	public string? Identifier { get; set; }

	[JsonPropertyName("profil")]
	public string? Profile { get; set; }

	[JsonPropertyName("donnee")]
	public string? DataCode { get; set; }
}
