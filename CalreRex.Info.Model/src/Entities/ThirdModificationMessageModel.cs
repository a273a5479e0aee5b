/*
 * Message about a modification of a third party: the third party under tiers, the text under txt
 * and its title under titre.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

public class ThirdModificationMessageModel
{
	[JsonPropertyName("tiers")]
	public string Third { get; set; }

	[JsonPropertyName("txt")]
	public string Message { get; set; }
	
	[JsonPropertyName("titre")]
	public string Title { get; set; }
}
