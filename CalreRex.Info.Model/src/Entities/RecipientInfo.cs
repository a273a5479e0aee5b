/*
 * Extends EntityInfo with lists of linked harvesters, presses and brokers. Presses and Brokers are
 * virtual but Harvesters is not, so only the first two can be overridden.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class RecipientInfo : EntityInfo
{
	[JsonPropertyName("Livreurs")]
	public IList<string> Harvesters { get; set; }

	[JsonPropertyName("Pressoirs")]
	public virtual IList<string> Presses { get; set; }

	[JsonPropertyName("Courtiers")]
	public virtual IList<string> Brokers { get; set; }
}
