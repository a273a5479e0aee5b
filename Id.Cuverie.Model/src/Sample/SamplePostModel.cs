/*
 * Wraps a list of generic samples under the JSON key "samples"; it is null when absent.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

public class SamplePostModel
{
	[JsonPropertyName("samples")]
	public IList<GenericSample>? Samples { get; set; }
}
