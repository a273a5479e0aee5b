/*
 * Reference entry for delivery receptions: code, full and short labels, emitter identifier,
 * restitution order, active flag and creation and modification traces, each bound to a French JSON
 * key.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class DeliveryReceptionInfo
{
	[JsonPropertyName("code")]
	public string Code { get; set; }
	
	[JsonPropertyName("libelle")]
	public string Label { get; set; }
	
	[JsonPropertyName("libelleReduit")]
	public string ShortLabel { get; set; }
	
	[JsonPropertyName("identifiantEmetteur")]
	public string TransmitterIdentifier { get; set; }
	
	/// <summary>
	/// Unsigned, so a negative ordreRestitution makes System.Text.Json throw rather than store it,
	/// and a missing key leaves 0.
	/// </summary>
	[JsonPropertyName("ordreRestitution")]
	public uint Order { get; set; }
	
	[JsonPropertyName("donneeActive")]
	public bool ActiveData { get; set; }
	
	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }
	
	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }
}
