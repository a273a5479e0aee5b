/*
 * Lists entity identifiers under "ids" with an optional year under "annee", which stays null when
 * omitted.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class GetEntitiesDetailsModel
{
	[JsonPropertyName("ids")]
	public IList<string> Identifiers { get; set; }

	[JsonPropertyName("annee")] public string? Year { get; set; }
}
