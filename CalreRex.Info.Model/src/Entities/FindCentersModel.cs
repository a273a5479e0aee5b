/*
 * Groups center filters under "filtres" and options under "options" in one JSON object.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class FindCentersModel
{
	[JsonPropertyName("filtres")]
	public CenterFilters Filters { get; set; }

	[JsonPropertyName("options")]
	public CenterOptions Options { get; set; }
}
