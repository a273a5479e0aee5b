/*
 * Bundles a laboratory sample filter and its query options into one JSON body, under "filtre" and
 * "options".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

public class LaboratorySampleFindOptionsModel
{
	[JsonPropertyName("filtre")]
	public LaboratorySampleFilterModel? Filter { get; set; }

	[JsonPropertyName("options")]
	public LaboratorySampleOptionsModel? Options { get; set; }
}
