/*
 * Holds the "details" query flag, which stays false when the JSON omits it.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

public class LaboratorySampleOptionsModel
{
	[JsonPropertyName("details")]
	public bool WithDetails { get; set; }
}
