/*
 * Maps one contact person to JSON through the key in each JsonPropertyName attribute, and
 * EntityInfo.Contacts holds a list of these. The two trace properties also carry JsonReadOnly from
 * Id.Common.Serialization.
 */
namespace CalreRex.Info.Model.Entities;

using Id.Common.Serialization;
using System.Text.Json.Serialization;

public class ContactInfo
{
	[JsonPropertyName("identifiant")]
	public string Identifier { get; set; }

	[JsonPropertyName("civilite")] public string Title { get; set; }

	[JsonPropertyName("nom")] public string Name { get; set; }

	[JsonPropertyName("fonction")] public string Function { get; set; }

	[JsonPropertyName("service")] public string Service { get; set; }

	[JsonPropertyName("email")] public string Email { get; set; }

	[JsonPropertyName("telephone1")] public string Phone1 { get; set; }

	[JsonPropertyName("telephone2")] public string Phone2 { get; set; }

	[JsonPropertyName("portable")] public string Cellphone { get; set; }

	/// <summary>
	/// This key is "Fax" with a capital F, while the other keys here are lower case.
	/// System.Text.Json matches keys case-sensitively unless the serializer options say otherwise.
	/// </summary>
	[JsonPropertyName("Fax")] public string Fax { get; set; }

	[JsonPropertyName("avecPhoto")]
	public bool WithPhoto { get; set; }

	[JsonPropertyName("nomPhono")]
	public string PhotoFile { get; set; } // (sic)

	[JsonPropertyName("membreGaec")]
	public bool GaecMember { get; set; }

	[JsonPropertyName("actif")] public bool ActiveData { get; set; }

	/// <summary>
	/// Order is a uint, so a negative "ordre" value fails deserialization.
	/// </summary>
	[JsonPropertyName("ordre")] public uint Order { get; set; }

	[JsonReadOnly]
	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }

	[JsonReadOnly]
	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }
}
