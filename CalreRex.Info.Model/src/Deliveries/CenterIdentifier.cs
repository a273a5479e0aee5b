/*
 * Center identifier: the BaseIdentifier members plus a reference number under numReference.
 */
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class CenterIdentifier : BaseIdentifier
{
	[JsonPropertyName("numReference")]
	public string ReferenceNumber { get; set; }
}
