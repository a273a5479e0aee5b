/*
 * Serialized shape of an extra address. It inherits every AddressInfo field, so the JSON carries
 * the address keys flat next to numero, type, civilite, nom, actif and ordre.
 */
namespace CalreRex.Info.Model.Entities;

using Id.Common.Serialization;
using System.Text.Json.Serialization;

/// <summary>
/// Additional address of a third, numbered and typed.
/// </summary>
public class AdditionalAddressInfo : AddressInfo
{
	[JsonPropertyName("numero")]
	public string Identifier { get; set; }

	[JsonPropertyName("type")]
	public string Type { get; set; }

	[JsonPropertyName("civilite")]
	public string Title { get; set; }

	[JsonPropertyName("nom")]
	public string Name { get; set; }

	[JsonPropertyName("actif")]
	public bool ActiveData { get; set; }

	/// <summary>
	/// An unsigned value, so a negative ordre fails to deserialize.
	/// </summary>
	[JsonPropertyName("ordre")]
	public uint Order { get; set; }

	[JsonReadOnly]
	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }

	[JsonReadOnly]
	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }
}
