/*
 * Plain serialized address: each property is bound to a French JSON key by its attribute. Nothing
 * here checks or formats the values, so postal code, email and phones travel as free strings.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// Postal address with phones and email of a third.
/// </summary>
public class AddressInfo
{
	[JsonPropertyName("adresse1")]
	public string Line1 { get; set; }

	[JsonPropertyName("adresse2")]
	public string Line2 { get; set; }

	[JsonPropertyName("adresse3")]
	public string Line3 { get; set; }

	[JsonPropertyName("codePostal")]
	public string PostalCode { get; set; }

	[JsonPropertyName("ville")]
	public string Town { get; set; }

	[JsonPropertyName("pays")]
	public string Country { get; set; }

	[JsonPropertyName("email")]
	public string Email { get; set; }

	/// <summary>
	/// Landlines and cellphones each get two fixed slots; a third number has no place.
	/// </summary>
	[JsonPropertyName("telephone1")]
	public string Phone1 { get; set; }

	[JsonPropertyName("telephone2")]
	public string Phone2 { get; set; }

	[JsonPropertyName("portable1")]
	public string Cellphone1 { get; set; }

	[JsonPropertyName("portable2")]
	public string Cellphone2 { get; set; }
}
