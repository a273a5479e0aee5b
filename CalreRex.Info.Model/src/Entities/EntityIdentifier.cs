/*
 * Pairs a source with a code, and the code is stored as ThirdCode under the JSON key "code".
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class EntityIdentifier
{
	[JsonPropertyName("source")]
	public string Source { get; set; }

	[JsonPropertyName("code")]
	public string ThirdCode { get; set; }
}
