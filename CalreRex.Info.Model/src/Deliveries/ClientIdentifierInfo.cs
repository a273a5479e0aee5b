/*
 * Client identifier and name, bound to the JSON keys ident and nom.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class ClientIdentifierInfo
{
	[JsonPropertyName("ident")]
	public string Ident { get; set; }
	
	[JsonPropertyName("nom")]
	public string Name { get; set; }
}
