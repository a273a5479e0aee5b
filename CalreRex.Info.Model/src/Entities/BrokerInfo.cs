namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// Broker record with links to growers, presses and recipients by identifier.
/// </summary>
public class BrokerInfo : EntityInfo
{
	[JsonPropertyName("Livreurs")]
	public IList<string> Harvesters { get; set; }

	[JsonPropertyName("Pressoirs")]
	public IList<string> Presses { get; set; }

	[JsonPropertyName("Destinataires")]
	public IList<string> Recipients { get; set; }
}
