/*
 * Bundles a context, a third filter and an optional details flag into one JSON object.
 */
namespace CalreRex.Info.Model.Entities;

using CalreRex.Info.Model.Common;
using System.Text.Json.Serialization;

public class FindThirdsModel
{
	[JsonPropertyName("context")]
	public ContextInfo Context { get; set; }

	[JsonPropertyName("filterTiers")]
	public ThirdFilterInfo ThirdFilter { get; set; }

	/// <summary>
	/// WithDetails is a bool?, so an absent key leaves null, which can be told apart from an
	/// explicit false.
	/// </summary>
	[JsonPropertyName("withDetails")]
	public bool? WithDetails { get; set; }
}
