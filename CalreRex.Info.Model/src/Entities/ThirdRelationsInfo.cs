/*
 * One relation of a given type, together with the list of third-party codes under codesTiers that
 * it covers.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

public class ThirdRelationsInfo
{
	[JsonPropertyName("type")]
	public string Type { get; set; }

	[JsonPropertyName("codesTiers")]
	public IList<string> Thirds { get; set; }
}
