using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Progress entry plus its technical identifier.
/// </summary>
public class AdvancementInfo : AdvancementHeaderInfo
{
	/// <summary>
	/// Optionnelle. Identifiant technique, en lecture seule.
	/// </summary>
	[JsonPropertyName("identifiant")]
	[JsonReadOnly]
	public string? Identifier { get; set; }
}
